/*
 * Runs one biometric request as a file exchange through a shared polling directory and shows a
 * marquee while it waits. The constructor stores the settings and writes an XML request named with
 * the server application first. It then starts a timer whose ticks look for a reply named with the
 * client application first. The first matching reply is read against the schema at
 * biometricSpecFilePath, and its BioID (or "-1") is left in bio_id and any error code in ErrorCode
 * before the form closes. Cancel and closing both set canceled and clear FileLocked, which ends
 * the read-retry loop and skips handling the reply.
 */
namespace Tortara.Framework.Common.Forms
{
    using Tortara.Framework.Controls;
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.Resource;
    using Tortara.Framework.WebAPI.Shared;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using System.Threading;

    /// <summary>
    /// Biometric Processing Form.
    /// </summary>
    public class BiometricProcessingForm : System.Windows.Forms.Form
    {
        /// <summary>The CLASS name</summary>
        private const string CLASS_NAME = "BiometricProcessingForm";

        #region fields

        private Tortara.Framework.Controls.NLabel lblProcessing;
        private System.Windows.Forms.ProgressBar progressBar1;
        private Tortara.Framework.Controls.NButton btnCancel;
        private System.Windows.Forms.Timer timerMain;
        private bool appendMachineName;
        /// <summary>
        /// Chooses the label text, the request's command and process name, and whether LoadFile
        /// looks for a re-enrolment result.
        /// </summary>
        private Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricActionType actionType;
        /// <summary>
        /// Holds both the outgoing request and the incoming reply; it is checked on every tick and
        /// scanned by the orphan cleanup.
        /// </summary>
        private string pollingDirectory = "";
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Milliseconds, used both as the timer interval and as the pause between attempts to load
        /// a reply that cannot be read yet.
        /// </summary>
        private int pollingInterval;
        /// <summary>
        /// Set by Cancel and by closing; once true, a reply that finishes loading is not handled at
        /// all.
        /// </summary>
        private bool canceled;
        private bool _AuditBiometricTransactions;
        /// <summary>
        /// Result for the caller: the BioID taken from the reply, or "-1" when there is none, when
        /// an error reply has none, or after Cancel.
        /// </summary>
        public string bio_id = "-1";
        /// <summary>
        /// Read from the reply's message element, and only when the reply also carries an error
        /// message row; otherwise it stays empty.
        /// </summary>
        public string ErrorCode = "";
        private string biometricServerMachineName = "";
        private string biometricSpecFilePath = "";
        private string application_name = "";
        /// <summary>
        /// Sent in the request only for re-enrolment; the other action types ignore it.
        /// </summary>
        private string reEnrollBioID = "";

        /// <summary>
        /// Loop flag for the read-retry loop in LoadFile; clearing it from Cancel or closing lets
        /// that loop end without a successful load.
        /// </summary>
        private bool FileLocked = true;
        /// <summary>
        /// First part of the request file name, second part of the reply file name, and the
        /// request's destination attribute.
        /// </summary>
        private string biometricServerApplicationName = "";
        /// <summary>
        /// Directory that receives timestamped copies of each request and of each successfully
        /// handled reply when auditing is on.
        /// </summary>
        private string _BiometricAuditPath = "";

        #endregion fields

        #region construction

        /// <summary>
        ///     Initializes a new instance of the <see cref="BiometricProcessingForm"/> class.
        /// </summary>
        public BiometricProcessingForm(Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricActionType bioActionType, bool AppendMachineName, string PollingDirectory, int PollingInterval, string BiometricServerMachineName, string BiometricSpecFilePath, string BiometricClientApplicationName, string BioID, bool AuditBiometricTransactions, string BiometricAuditPath)
        {
            // Must run first, because InitPreferences sets timerMain.Interval and the timer has to
            // exist by then.
            this.InitializeComponent();
            actionType = bioActionType;
            // Assigned before InitForm, because the request and reply file names and the
            // destination tag are built from it.
            biometricServerApplicationName = ClientSettings.BiometricsAppName;
            this.InitPreferences(AppendMachineName, PollingDirectory, PollingInterval, BiometricServerMachineName, BiometricSpecFilePath, BiometricClientApplicationName, AuditBiometricTransactions, BiometricAuditPath);
            // Stored before InitForm, which writes the request at once and puts this BioID into it
            // for re-enrolment.
            reEnrollBioID = BioID;
            // Writes the request and starts polling inside the constructor, so the request file
            // exists before the form is shown; ticks are handled once the form's message loop
            // runs.
            this.InitForm(bioActionType);
        }

        #endregion construction

        #region initialisation

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.lblProcessing = new Tortara.Framework.Controls.NLabel();
            this.timerMain = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 25);
            this.progressBar1.MarqueeAnimationSpeed = 50;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(341, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.none;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(278, 54);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblProcessing
            // 
            this.lblProcessing.AssociatedLabel = null;
            this.lblProcessing.AutoSize = true;
            this.lblProcessing.Location = new System.Drawing.Point(60, 9);
            this.lblProcessing.Name = "lblProcessing";
            this.lblProcessing.Required = false;
            this.lblProcessing.Size = new System.Drawing.Size(238, 13);
            this.lblProcessing.TabIndex = 0;
            this.lblProcessing.Text = "Processing Biometric Information Please Wait......";
            // 
            // BiometricProcessingForm
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(365, 85);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblProcessing);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CLASS_NAME;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Biometric Processing";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BiometricProcessingForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Initialisation corresponding to load time.
        /// </summary>
        private void InitForm(Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricActionType bioActionType)
        {
            string thisMethodName = "InitForm";

            try
            {
                // Only the three listed action types change the label; any other value keeps the
                // designer text.
                switch(bioActionType)
                {
                    case Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricActionType.enuEnroll:
                    {
                        lblProcessing.Text = "Processing Biometric Enrollment Please Wait......";
                        break;
                    }
                    case Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricActionType.enuIdentify:
                    {
                        lblProcessing.Text = "Processing Biometric Identification Please Wait......";
                        break;
                    }
                    case Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricActionType.enuReEnroll:
                    {
                        lblProcessing.Text = "Processing Biometric Enrollment Please Wait......";
                        break;
                    }
                }
                
              
                // The order matters: the marquee starts, stale replies are cleared and the request
                // is written, and only then is the tick handler attached and the timer started, so
                // no poll runs before the request is in place.
                this.StartProgressBar();
                WriteFileToPollingDirectory();
                // Attached here rather than in the designer method, once per form instance.
                this.timerMain.Tick += new EventHandler(this.timerMain_Tick);
                this.timerMain.Start();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                // A TortaraException is passed on with this frame added to its call stack. Any
                // other exception is wrapped with this class and method name.
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }

        // Code to execute on polling timer tick
        private void timerMain_Tick(Object sender, EventArgs e)
        {
            string thisMethodName = "timerMain_Tick";

            try
            {
                // A missing directory is skipped silently on each tick, so PollDirectory's own
                // missing-directory branch runs only if the directory disappears between the two
                // checks.
                if (System.IO.Directory.Exists(pollingDirectory))
                {
                    PollDirectory();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                // A tick has no caller to pass a failure to, so it goes to Error.Show here; if the
                // failure came before a reply was matched, the timer is still running and the next
                // tick tries again.
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex));
            }
            catch (System.Exception ex)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex));
            }
        }

        // method that polls the request directory to see if
        // results have been returned. 
        private void PollDirectory()
        {
            string thisMethodName = "PollDirectory";

            int pos = 0;

            try
            {
                if (System.IO.Directory.Exists(pollingDirectory))
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(pollingDirectory);
                    // Every .xml file is scanned, including the outgoing request; only names whose
                    // prefix matches the expected reply name are taken.
                    System.IO.FileInfo[] taFiles = di.GetFiles("*.xml");

                    string fileName = "";
                    // Expected reply name with the client part first, for example
                    // "Client_Server_1.xml".
                    fileName = getFileName();

                    foreach (System.IO.FileInfo file in taFiles)
                    {
                        // The prefix is everything before the last underscore, so the number after
                        // it does not matter: "Client_Server_7.xml" gives pos 13 and the prefix
                        // "Client_Server", which equals the first 13 characters of the expected
                        // name.
                        pos = file.Name.LastIndexOf('_');

                        // pos is -1 when the name has no underscore and 0 when it starts with one;
                        // neither case is compared.
                        if (pos > 0)
                        {

                            // The length check keeps Substring from throwing when a found file has
                            // a longer prefix than the expected name.
                            if (fileName.Length >= pos && file.Name.Substring(0, pos) == fileName.Substring(0, pos))
                            {
                                // Stopped before loading because LoadFile can wait and pump
                                // messages, and a running timer would start another poll in the
                                // meantime.
                                timerMain.Stop();
                                LoadFile(file);
                                StopProgressBar();
                                // Only the first matching file in the listing is handled; any
                                // other match is left for ClearOrphanedFiles before the next
                                // request.
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Reports the problem but leaves the timer running, so polling resumes on a
                    // later tick if the directory returns.
                    MessageBox.Show("Polling Directory does not exist, please check preferences", "System Error");
                    this.StopProgressBar();
                    lblProcessing.Text = "Polling Directory does not exist, please check preferences";
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }

        /// <summary>
        /// Initialise Preferences
        /// </summary>
        private void InitPreferences(bool AppendMachineName, string PollingDirectory, int PollingInterval, string BiometricServerMachineName 
            , string BiometricSpecFilePath, string BiometricClientAppName, bool AuditBiometricTransactions, string BiometricAuditPath)
        {
            string thisMethodName = "InitPreferences";

            try
            {

                // These values are copied as given and not checked. Because timerMain.Interval is
                // set straight from PollingInterval, zero or a negative value makes the assignment
                // throw, and that surfaces as a TortaraException from the constructor.
                pollingDirectory = PollingDirectory;
                appendMachineName = AppendMachineName;
                pollingInterval = PollingInterval;
                timerMain.Interval = pollingInterval;
                biometricServerMachineName = BiometricServerMachineName;
                // LoadFile reads this schema again every time it builds a DataSet, including on
                // each retry.
                biometricSpecFilePath = BiometricSpecFilePath;
                // Client application name: first part of the reply name, second part of the
                // request name, and the request's source attribute.
                application_name = BiometricClientAppName;
                _AuditBiometricTransactions = AuditBiometricTransactions;
                _BiometricAuditPath = BiometricAuditPath;
               
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }

        }

        /// <summary>
        /// Code to start progress bar off
        /// </summary>
        private void StartProgressBar()
        {
           

            string thisMethodName = "StartProgressBar";           

            try
            {

                // Repeats the designer settings, so calling this after StopProgressBar restarts
                // the animation.
                progressBar1.Style = ProgressBarStyle.Marquee;
                progressBar1.MarqueeAnimationSpeed = 50;
                
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }

        /// <summary>
        /// Code to stop progress bar
        /// </summary>
        private void StopProgressBar()
        {

            string thisMethodName = "StopProgressBar";            

            try
            {
    
                // Switching to Blocks ends the marquee; the bar then shows its Value, which this
                // form never changes.
                progressBar1.Style = ProgressBarStyle.Blocks;
                 
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }

        #endregion initialisation

        #region event handling

        /// <summary>
        /// Code to execute when Cancel button is clicked
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string thisMethodName = "btnCancel_Click";

            try
            {
                // A LoadFile still retrying can reach this handler through its
                // Application.DoEvents call; canceled makes it skip the reply, and clearing
                // FileLocked ends its loop at the next check.
                canceled = true;
                FileLocked = false;
                // Reset so the caller sees no result even if a BioID had already been read.
                bio_id = "-1";
                // Stopped so no further tick polls the directory once the form is closing.
                this.timerMain.Stop();
                StopProgressBar();
                // Close also raises FormClosing, which sets the same two flags again.
                Close();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex));
            }
            catch (System.Exception ex)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex));
            }
        }

        /// <summary>
        /// Loads the contents of the files within the directory, validates it
        /// against the message file and then throws up the result.
        /// </summary>
        /// <param name="file">File to be loaded</param>
        private void LoadFile(System.IO.FileInfo file)
        {
            string thisMethodName = "LoadFile";

            try
            {
                DataSet ds = new DataSet();

                // The schema fixes the tables the reply fills; the code below indexes
                // errormessage, message, EnrollmentResult and IdentificationResult without
                // checking, so the schema must define them, while ReEnrollmentResult is checked
                // with Contains.
                ds.ReadXmlSchema(biometricSpecFilePath);

                // The XmlDataDocument is bound to ds, so loading XML into it fills ds's tables.
                XmlDataDocument xmlDoc = new XmlDataDocument(ds);
                
                // The loop runs until a load succeeds or Cancel or closing clears this flag.
                FileLocked = true;

                while(FileLocked)
                {
                    try
                    {
                        // Any load failure, such as the file still being written, is retried
                        // instead of passed up.
                        xmlDoc.Load(pollingDirectory + "\\" + file.Name);
                        FileLocked = false;
                    }
                    catch(Exception)
                    {
                        // A failed load leaves the document unusable, so a fresh one is built
                        // before the next attempt.
                        ds = new DataSet();
                        ds.ReadXmlSchema(biometricSpecFilePath);
                        xmlDoc = new XmlDataDocument(ds);
                        // Pumps messages so Cancel and closing can run and clear FileLocked;
                        // without it the loop could end only by a successful load.
                        Application.DoEvents();
                        // The UI is blocked during this pause, which lasts one polling interval.
                        Thread.Sleep(pollingInterval);
                    }
                }

                // Once Cancel or closing has run, all result handling is skipped, including the
                // audit copy and the delete.
                if (!canceled)
                {
                    // An error reply is handled here and is neither audited nor deleted; it stays
                    // until the next request's orphan cleanup removes it.
                    if (ds.Tables["errormessage"].Rows.Count > 0)
                    {
                        bio_id = "-1";

                        // Final stage of requirement to add error code to request
						if (ds.Tables["message"].Rows.Count > 0)
						{
                            // A BioID may still come back alongside the error; EnrollmentResult is
                            // checked before ReEnrollmentResult whatever the action type.
                            if (ds.Tables["EnrollmentResult"].Rows.Count > 0)
                            {
                                bio_id = ds.Tables["EnrollmentResult"].Rows[0]["BioID"].ToString();
                            }
                            else if (ds.Tables.Contains("ReEnrollmentResult"))
                            {
                                if (ds.Tables["ReEnrollmentResult"].Rows.Count > 0)
                                {
                                    bio_id = ds.Tables["ReEnrollmentResult"].Rows[0]["BioID"].ToString();
                                }
                                else
                                {
                                    bio_id = "-1";
                                }
                            }
                            else
                            {
                                bio_id = "-1";
                            }

                            // Taken from the first message row, so the schema must give that table
                            // an errorcode column.
                            ErrorCode = ds.Tables["message"].Rows[0]["errorcode"].ToString();

                            // A blank or whitespace-only BioID counts as no result.
                            if (bio_id.Trim().Length == 0)
                            {
                                bio_id = "-1";
                            }
                            // The error text is shown only when no BioID was found; a reply with
                            // both an error and a BioID closes without a message and with bio_id
                            // set.
                            if (bio_id == "-1")
                            {
                                MessageBox.Show(ds.Tables["errormessage"].Rows[0]["errormessage_text"].ToString(), "Error");
                            }
						}
						else
						{
                            // Without a message row, no BioID or error code is taken and the error
                            // text is always shown; bio_id is already "-1" from above.
                            MessageBox.Show(ds.Tables["errormessage"].Rows[0]["errormessage_text"].ToString(), "Error");                           
						}

                        this.Close();
                    }
                    else
                    {
                        // Success replies are checked in a fixed order: an EnrollmentResult row
                        // wins even for identify or re-enrol requests, then re-enrolment results
                        // when the action is re-enrol, then IdentificationResult.
                        if (ds.Tables["EnrollmentResult"].Rows.Count > 0)
                        {
                            bio_id = ds.Tables["EnrollmentResult"].Rows[0]["BioID"].ToString();
                            System.Windows.Forms.MessageBox.Show("Biometric Information Enrolled Successfully in the Biometric Database.", "Success");
                            this.Close();
                        }
                        else if (actionType == CommonEnumerators.BiometricActionType.enuReEnroll)
                        {
                            // A missing or empty ReEnrollmentResult table only shows an error and
                            // leaves bio_id at its previous value.
                            if (ds.Tables.Contains("ReEnrollmentResult"))
                            {
                                if (ds.Tables["ReEnrollmentResult"].Rows.Count > 0)
                                {
                                    bio_id = ds.Tables["ReEnrollmentResult"].Rows[0]["BioID"].ToString();
                                    System.Windows.Forms.MessageBox.Show("Biometric Information ReEnrolled Successfully in the Biometric Database.", "Success");
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show("Error no ReEnrollmentResult Value in xml File", "Error");
                                }
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Error no ReEnrollmentResult Element in xml File", "Error");
                            }
                            Close();
                        }
                        else if (ds.Tables["IdentificationResult"].Rows.Count > 0)
                        {
                            // Identification shows no message; the caller reads the match from
                            // bio_id.
                            bio_id = ds.Tables["IdentificationResult"].Rows[0]["BioID"].ToString();
                            this.Close();
                        }
                        else
                        {
                            // Reached when no result table has a row.
                            bio_id = "-1";
                            System.Windows.Forms.MessageBox.Show("An unknown error has occured", "Error");
                            this.Close();
                        }

                        // The audit copy and the delete run after Close because they use the
                        // FileInfo, not the form.
                        if (_AuditBiometricTransactions)
                        {
                            // The copy keeps the reply name without its 4-character ".xml" and
                            // adds an unpadded timestamp, so "Client_Server_1.xml" at 14:05:07
                            // becomes "Client_Server_1_On_<month>_<day>_<year>_at_14_5_7.xml";
                            // CopyTo without overwrite throws if that name already exists.
                            file.CopyTo(_BiometricAuditPath + "\\" + file.Name.Substring(0, file.Name.Length - 4) + "_On_" + System.DateTime.Now.Month.ToString() + "_"
                                + System.DateTime.Now.Day.ToString() + "_" + System.DateTime.Now.Year.ToString() + "_at_" + System.DateTime.Now.TimeOfDay.Hours.ToString() +
                                "_" + System.DateTime.Now.TimeOfDay.Minutes.ToString() + "_" + System.DateTime.Now.TimeOfDay.Seconds.ToString() + ".xml");
                        }

                        // Deleting the handled reply keeps a later poll from matching it again.
                        file.Delete();
                        
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }

        // method to derive a filename for the results
        private string getFileName()
        {
            string thisMethodName = "getFileName";

            try
            {

                string retVal = "";

                if (appendMachineName)
                    retVal = application_name + "@" + System.Environment.MachineName + "_" + biometricServerApplicationName + "@" + System.Environment.MachineName + "_1.xml";
                else
                    retVal = application_name + "_" + biometricServerApplicationName + "_1.xml";

                return retVal;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }

        // method to derive a filename for new request
        private string getFileNameForWrite()
        {
            string thisMethodName = "getFileNameForWrite";

            try
            {

                string retVal = "";

                // Same parts as getFileName in reverse order, for example "Server_Client_1.xml",
                // so the request differs from the reply prefix whenever the two application names
                // differ.
                if (appendMachineName)
                    retVal = biometricServerApplicationName + "@" + System.Environment.MachineName + "_" + application_name + "@" + System.Environment.MachineName + "_1.xml";
                else
                    retVal = biometricServerApplicationName + "_" + application_name + "_1.xml";

                return retVal;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }

        /// <summary>
        /// Request name with "_1" kept and ".xml" replaced by the same unpadded timestamp suffix
        /// that LoadFile uses for audited replies.
        /// </summary>
        private string getFileNameForAuditWrite()
        {
            string thisMethodName = "getFileNameForWrite";

            try
            {
                string retVal = "";

                if (appendMachineName)
                    retVal = biometricServerApplicationName + "@" + System.Environment.MachineName + "_" + application_name + "@" + System.Environment.MachineName + "_1_On_" + System.DateTime.Now.Month.ToString() + "_"
                        + System.DateTime.Now.Day.ToString() + "_" + System.DateTime.Now.Year.ToString() + "_at_" + System.DateTime.Now.TimeOfDay.Hours.ToString() +
                        "_" + System.DateTime.Now.TimeOfDay.Minutes.ToString() + "_" + System.DateTime.Now.TimeOfDay.Seconds.ToString() + ".xml";
                else
                    retVal = biometricServerApplicationName + "_" + application_name + "_1_On_" + System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Day.ToString()
                        + "_" + System.DateTime.Now.Year.ToString() + "_at_" + System.DateTime.Now.TimeOfDay.Hours.ToString() +
                        "_" + System.DateTime.Now.TimeOfDay.Minutes.ToString() + "_" + System.DateTime.Now.TimeOfDay.Seconds.ToString() + ".xml";

                return retVal;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }

        // method to remove files that don't have match requests
        private void ClearOrphanedFiles(string fileName)
        {
            string thisMethodName = "ClearOrphanedFiles";
            int pos = 0;

            try
            {

                // Lists the directory without checking that it exists; the only caller checks
                // first.
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(pollingDirectory);
                System.IO.FileInfo[] taFiles = di.GetFiles("*.xml");

                // Uses the same prefix test as PollDirectory, so every earlier reply to this
                // client and server pair is deleted and cannot be read as this request's answer.
                foreach (System.IO.FileInfo file in taFiles)
                {
                    pos = file.Name.LastIndexOf('_');

                    if (pos > 0)
                    {
                        if (fileName.Length >= pos && file.Name.Substring(0, pos) == fileName.Substring(0, pos))
                            file.Delete();
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }

        // method that writes identification or enrollment file to directory to send request to Biometric database
        private void WriteFileToPollingDirectory()
        {
            string thisMethodName = "WriteFileToPollingDirectory";

            try
            {
                string cTag1 = "";
                string cTag2 = "";
                string cTag3 = "";
                string methoSoftTrans = "";
                string bioIDTag = "";

                // cTag1 carries the closing quote and ">" as well as the text, so "<instruction
                // commandcode=" + cTag1 + "</instruction>" yields, for example, <instruction
                // commandcode="App_Enrol">Enrollment</instruction>.
                switch (actionType)
                {
                    case CommonEnumerators.BiometricActionType.enuEnroll:
                        {
                            methoSoftTrans = "SolsaLio_Intake";
                            cTag1 = "\"" + ClientSettings.BiometricsAppName + "_Enrol\">Enrollment";
                            break;
                        }
                    case CommonEnumerators.BiometricActionType.enuIdentify:
                        {
                            cTag1 = "\"" + ClientSettings.BiometricsAppName + "_Identify\">Identify";
                            methoSoftTrans = "SolsaLio_Identify";
                            break;
                        }
                    case CommonEnumerators.BiometricActionType.enuReEnroll:
                        {
                            cTag1 = "\"" + ClientSettings.BiometricsAppName + "_ReEnrol\">ReEnrollment";
                            methoSoftTrans = "SolsaLio_Intake";
                            // Only re-enrolment sends a BioID element; for other actions bioIDTag
                            // stays empty and only a line break is added.
                            bioIDTag = "<BioID>" + reEnrollBioID + "</BioID>";
                            break;
                        }
                }

                // cTag2 becomes the request's source and cTag3 its destination, matching the parts
                // used in the file names.
                if (appendMachineName)
                {
                    cTag2 = application_name + "@" + System.Environment.MachineName;
                    cTag3 = biometricServerApplicationName + "@" + System.Environment.MachineName;
                }
                else
                {
                    cTag2 = application_name;
                    cTag3 = biometricServerApplicationName;
                }

                // A new transaction ID is made for every request.
                System.Guid transactionGuid = Guid.NewGuid();

                if (System.IO.Directory.Exists(pollingDirectory))
                {
                    string cReq = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\" ?>" + System.Environment.NewLine +

                                  "<message type=\"request\" destination=\"" + cTag3 + "\" name=\"\" source=\"" + cTag2 +
                                  "\" ID=\"1\" refID=\"-1\" confirmation=\"no\" errorcode=\"0\" xmlns=\"XML_BioRegistrator_Solsalio\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"XML_BioRegistrator_Solsalio XML_MessagesDefinition.xsd\">" + System.Environment.NewLine +


                                  "<transaction ID=\"" + transactionGuid.ToString() + "\">" + System.Environment.NewLine +
                                      "<processname>" + methoSoftTrans + "</processname>" + System.Environment.NewLine +
                                  "</transaction>" + System.Environment.NewLine +

                                  "<instruction commandcode=" + cTag1 + "</instruction>" + System.Environment.NewLine +

                                  bioIDTag + System.Environment.NewLine +

                                  "</message>";

                    // Code to write file to Biometric Server
                    System.Xml.XmlDocument doc = new XmlDocument();
                    // Parsing the built string throws on malformed XML, for example an application
                    // name containing a double quote or "&", before any file is deleted or
                    // written.
                    doc.LoadXml(cReq);

                    // Clear orphaned files first
                    ClearOrphanedFiles(getFileName());

                    // Stale replies are removed before the request is saved, so a reply found
                    // later belongs to this request.
                    doc.Save(pollingDirectory + "\\" + getFileNameForWrite());

                    if (_AuditBiometricTransactions)
                    {
                        // The audit copy is written only after the request itself has been saved.
                        doc.Save(_BiometricAuditPath + "\\" + getFileNameForAuditWrite());
                    }
                }
                else
                {
                    // No request is written, yet InitForm still starts the timer, so later ticks
                    // wait silently for the directory.
                    MessageBox.Show("Polling Directory does not exist, please check preferences", "System Error");
                    this.StopProgressBar();
                    lblProcessing.Text = "Polling Directory does not exist, please check preferences";
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }

        private void BiometricProcessingForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {

            string thisMethodName = "BiometricProcessingForm_FormClosing";

            try
            {
                // Covers every way of closing, not just Cancel: a LoadFile loop still retrying
                // stops at its next check and skips the reply.
                FileLocked = false;
                canceled = true;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex));
            }
            catch (System.Exception ex)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, thisMethodName, ex));
            }
        }

        #endregion event handling
    }
}

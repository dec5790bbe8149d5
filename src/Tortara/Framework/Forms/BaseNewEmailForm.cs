/*
 * Builds and sends an internal message from a compose window, and can also send copies to external
 * addresses by SMTP. Display creates the controls, stores the mode and a clone of the source
 * message, and then runs InitForm. InitForm loads the user list, applies the external-mail
 * preference and, for reply, reply-all or forward, fills in To, the subject and a quoted body. The
 * To and CC buttons run createUserSelection, which keeps the chosen names and IDs in shared string
 * fields. Send parses the external box into smtpAddresses and validates; SendMail then fills
 * messageObject, sends the external copies and saves through EmailServiceWrapper before closing.
 * Most methods wrap failures in TortaraException, and event handlers show the error instead of
 * rethrowing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common; 
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Core;
using Tortara.Framework.Remote.Client;
using System.Linq;
using Microsoft.Data.SqlClient;
using System.Threading.Tasks;


namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Compose form for new, reply, reply-all and forward messages; it saves through
	/// EmailServiceWrapper and can also send external copies by SMTP.
	/// </summary>
	internal class BaseNewEmailForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Class name passed to every TortaraException and pushed onto its call stack, together
		/// with each method's functionName.
		/// </summary>
		private const string CLASS_NAME = "BaseNewEmailForm";
		private System.ComponentModel.IContainer components;
        private Keyoti.RapidSpell.RapidSpellDialog rapidSpellDialog1;
        private Keyoti.RapidSpell.RapidSpellAsYouType rapidSpellAsYouType1;
        private Keyoti.RapidSpell.RapidSpellAYTDialogCoupler rapidSpellAYTDialogCoupler1;
        private ToolStrip toolStrip1;
        private ToolStripButton btnSend;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbtnSpellCheck;
        private int messageID;
        private string subject;
        private string text;
        /// <summary>
        /// Working copy of the message being replied to or forwarded; it is null in new mode.
        /// Reply-all rewrites its allToUserIDs, and SendMail reads fromUserID and allToUserIDs from
        /// it.
        /// </summary>
        private EmailMessageObject message;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Read from the AllowSmtpEmail preference in InitForm; it decides whether the external
        /// mail panel is shown and whether dsuserEmail is loaded.
        /// </summary>
        private bool SMTPPref;
        private SdiForm MainSdiForm;
        private NGroupBox ngbExternalMail;
        private NSimpleTextBox nstbExternalMail;
        private NLabel nlbnEmail;
        private NPanel nPanel2;
        private NPanel nPanel1;
        private NGroupBox nbgMeth;
        private NSimpleTextBox nstbSubject;
        private NLabel lblSubject;
        private NSimpleTextBox nstbCC;
        private NSimpleTextBox nstbTo;
        private NButton btnCC;
        private NButton btnTo;
        /// <summary>
        /// Both collections are rebuilt on each createUserSelection call; available holds the
        /// server's user list minus the preselected users.
        /// </summary>
        private SelectionFormCollection availableCollection;
        private SelectionFormCollection selectedCollection;
        /// <summary>
        /// The outgoing message: the To and CC handlers write its recipient IDs, and SendMail fills
        /// in the rest before saving.
        /// </summary>
        private EmailMessageObject messageObject;
        /// <summary>
        /// External addresses parsed from the external box on each Send, or null when that box is
        /// empty; validateFields reads null as "no external copy".
        /// </summary>
        private string[] smtpAddresses;
        /// <summary>
        /// The MasterSelected strings hold the latest user selection, with display names joined by
        /// "; " and IDs by ","; the Selected strings hold what the dialog just closed returned.
        /// </summary>
        string MasterSelectedDisplayString = "";
        string SelectedDisplayString = "";
        string SelectedIDString = "";
        string userEmail = "";
        /// <summary>
        /// One of the emailActions values stored as an int; set in Display and compared with the
        /// literals 2, 3 and 4 in InitForm and SendMail.
        /// </summary>
        private int mode;

        /// <summary>
        /// The modes Display is given: a new message, a reply to the sender, a reply to all, or a
        /// forward.
        /// </summary>
        public enum emailActions
        {
            /// <summary>
            /// InitForm and SendMail compare the raw int mode with these numbers, so the values
            /// have to stay as they are.
            /// </summary>
            ACTION_NEW = 1,
            ACTION_REPLY = 2,
            ACTION_REPLY_ALL = 3,
            ACTION_FORWARD = 4
        }
        private string MasterSelectedIDString = "";
        /// <summary>
        /// The current user's e-mail row set, loaded only when SMTPPref is true. Row 0 supplies the
        /// From address, the account name and the encrypted password.
        /// </summary>
        private DataSet dsuserEmail;
        private Keyoti.RapidSpell.AYTRichTextBox nstbMessageText;
        /// <summary>
        /// All user names, loaded once in InitForm; check_user_names matches typed names against
        /// column 0.
        /// </summary>
        private DataSet validUserNames;
        /// <summary>
        /// Filled by LoadTextBoxArray with the enabled AYTRichTextBox controls found anywhere on
        /// the form.
        /// </summary>
        private ArrayList textBoxArray;

		
		public BaseNewEmailForm()
		{
		}

        /// <summary>
        /// Controls are created here rather than in the constructor, so the form can only be used
        /// after Display.
        /// </summary>
        public void Display(SdiForm MainSdiForm, int Mode, EmailMessageObject Message)
		{
			string functionName = "Display";
			try
			{
				// Runs first because InitForm and the mode handling use the designer's controls.
				InitializeComponent();
				mode = Mode;
				if (Message != null)
				{
                    message = EmailMessageObject.Clone(Message);
				}
				// Set before InitForm, which reads appObject preferences, the user ID and Server
				// through it.
				this.MainSdiForm = MainSdiForm;
				InitForm();
				// Show is modeless, so Display returns while the form stays open; a successful
				// send closes it.
				Show();
			}
			catch (TortaraException neta)
			{
				// A TortaraException is already wrapped, so only this method's name is added
				// before rethrowing; any other exception is wrapped once here. The same pattern
				// repeats in the methods below.
				neta.CallStack.Push(CLASS_NAME, functionName);
				throw neta;
			}
			catch (SqlException sqlEx)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, sqlEx));
			}
			catch (System.Exception ex)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, ex));
			}
		}
		
		/// <summary>
		/// Runs once from Display after the controls exist; every server lookup in it blocks the UI
		/// thread until it returns.
		/// </summary>
		private void InitForm()
		{
			string functionName = "InitForm";
			try
			{

                // initTextboxArray
                textBoxArray = new ArrayList();
                // Must follow InitializeComponent, since it walks the created controls.
                LoadTextBoxArray();


                // Read once when the form opens; check_user_names compares typed names with column
                // 0 of this set. Task.Run keeps the call off the UI synchronization context, so
                // blocking on Result does not wait on a continuation that needs the UI thread.
                validUserNames = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_retrieve_users_p", false)).Result;

                // A fresh outgoing message each time the form opens; the To and CC buttons and
                // SendMail fill it in.
                messageObject = new EmailMessageObject();

				// This single boolean settles both the layout below and whether the external box
				// can be used at all.
				SMTPPref = MainSdiForm.appObject.Preferences.GetBoolPreference("AllowSmtpEmail");
                
				// Without the external mail preference the panel is hidden and the form shrinks by
				// 50 pixels, about the panel's 51-pixel height, while the message panel fills the
				// space.
				if (!SMTPPref)
				{
					ngbExternalMail.Visible = false;
					nPanel2.Dock = System.Windows.Forms.DockStyle.None;
					nPanel2.Visible = false;
					this.Height -= 50;
					nPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
				}
				else
				{
                    // The current user's ID selects the row; Task.Run with Result blocks until the
                    // server answers.
                    dsuserEmail = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_employee_retrieve_email_p", false, MainSdiForm.appObject.UserID)).Result;
                    // With no e-mail row the external box is disabled, so nothing can be typed
                    // there and sendSMTPMail is never reached without a row.
                    if (dsuserEmail.Tables[0].Rows.Count == 0)
                    {
                        nstbExternalMail.Enabled = false;
                    }
                    else
                    {
                        // Column 4 is the From address for external copies; it stays "" when there
                        // is no row.
                        userEmail = dsuserEmail.Tables[0].Rows[0][4].ToString();
                    }
				}

				// Mode 2 replies to the sender, 3 replies to all, 4 forwards; any other mode
				// leaves the fields empty. Modes 2 to 4 each need a non-null message.
				if (mode == 2)
				{
					// Only the original sender is named here; SendMail later sends to
					// message.fromUserID whatever To then holds.
					nstbTo.Text = getUserName(message.fromUserID);
					// The prefix is added every time, so replying to "Re: x" gives "Re: Re: x".
					nstbSubject.Text = "Re: " + message.messageSubject;
					// Loading the RTF first lets .Text below yield the original body as plain
					// text; the header goes in front and the whole is written back through Text,
					// so the original formatting is not kept.
					if (CommonMethods.IsTextInRtfFormat(message.messageText))
					{
						nstbMessageText.Rtf = message.messageText;
						string addText = Environment.NewLine + "___________________________________________________________" + Environment.NewLine +
							"From:    " + getUserName(message.fromUserID) + Environment.NewLine +
                            "Sent:    " + message.messagedate.ToShortDateString() + " "  + message.messagedate.ToLongTimeString() + Environment.NewLine +														
							"To:      " + GetAllToDisplayIDs(message.allToUserIDs) + Environment.NewLine +
							"Subject: " + message.messageSubject + Environment.NewLine + nstbMessageText.Text;
						nstbMessageText.Text = addText;
					}
					else
					{
						string addText = Environment.NewLine + "___________________________________________________________" + Environment.NewLine +
							"From:    " + getUserName(message.fromUserID) + Environment.NewLine +
                            "Sent:    " + message.messagedate.ToShortDateString() + " "  + message.messagedate.ToLongTimeString() + Environment.NewLine +														
							"To:      " + GetAllToDisplayIDs(message.allToUserIDs) + Environment.NewLine +							
							"Subject: " + message.messageSubject + Environment.NewLine + nstbMessageText.Text;
						nstbMessageText.Text = addText;
					}
				}
				else if (mode == 3)
				{
					string toUsersCol;
					// Reply-all adds the original sender if absent, then removes the current
					// user's ID (first occurrence only). Example: "5,7,9" with sender 3 and user 7
					// gives "5,9,3". If nothing is left, the empty entry fails Convert.ToInt32
					// below and the error is wrapped and rethrown.
					if (!message.allToUserIDs.Split(',').Contains(message.fromUserID.ToString()))
					{
						message.allToUserIDs += string.Format(",{0}",message.fromUserID);
					}
					getUserName(message.fromUserID);
					getUserName(MainSdiForm.appObject.UserID);

					int UserID = MainSdiForm.appObject.UserID;
					UserID.ToString();
					
					List<string> result = message.allToUserIDs.Split(',').ToList();
					
					int originalUserID = MainSdiForm.appObject.UserID;
					result.Remove(originalUserID.ToString());
			

			
					toUsersCol = "";
					foreach (string toUsers in result)
					{
						toUsersCol += toUsers + ",";
					}
					toUsersCol = toUsersCol.TrimEnd(',');
					message.allToUserIDs = toUsersCol;

					if (message.allToUserIDs != null)
					{
						Common.CommonMethods.stringCount(message.allToUserIDs.ToString(),',');

						string checkToUsers = "";
						// Each ID is turned into a full name and the names are joined with "; ";
						// IDs 5 and 9 give "<name of 5>; <name of 9>". Each lookup is a separate
						// blocking server call.
						string[] messageTo = message.allToUserIDs.Split(',');
						int toUser;
						int Count = 0;
						foreach (string To in messageTo)
						{
							toUser = Convert.ToInt32(To);
							if(Count  == 0)
							{
								checkToUsers  = getUserName(toUser);					
							}
							else
							{
								checkToUsers = checkToUsers + "; " + getUserName(toUser);						
							}
							Count++;
						}
						// Appends to To, which is still empty on a freshly built form.
						nstbTo.Text += checkToUsers;					
					}
					nstbSubject.Text = "Re: " + message.messageSubject;

					if (CommonMethods.IsTextInRtfFormat(message.messageText))
					{
						nstbMessageText.Rtf = message.messageText;					
						// The quoted "To:" line in this mode shows the adjusted list, not the
						// original recipients.
						string addText = Environment.NewLine + "___________________________________________________________" + Environment.NewLine +
							"From:    " + getUserName(message.fromUserID) + Environment.NewLine +
                            "Sent:    " + message.messagedate.ToShortDateString() + " "  + message.messagedate.ToLongTimeString() + Environment.NewLine +														
							"To:      " + GetAllToDisplayIDs(message.allToUserIDs) + Environment.NewLine +
							"Subject: " + message.messageSubject  + Environment.NewLine + nstbMessageText.Text;
						nstbMessageText.Text = addText;
					}
					else
					{
						string addText = Environment.NewLine + "___________________________________________________________" + Environment.NewLine +
							"From:    " + getUserName(message.fromUserID) + Environment.NewLine +
                            "Sent:    " + message.messagedate.ToShortDateString() + " "  + message.messagedate.ToLongTimeString() + Environment.NewLine +														
							"To:      " + GetAllToDisplayIDs(message.allToUserIDs) + Environment.NewLine +							
							"Subject: " + message.messageSubject  + Environment.NewLine + nstbMessageText.Text;
						nstbMessageText.Text = addText;
					}
				}
				else if (mode == 4)
				{
					
					// Forwarding leaves To empty, so recipients must come from the To button or an
					// external address before validateFields lets Send through.
					nstbSubject.Text = "Forward: " + message.messageSubject;
					if (CommonMethods.IsTextInRtfFormat(message.messageText))
					{
						nstbMessageText.Rtf = message.messageText;
						string addText = Environment.NewLine + "___________________________________________________________" + Environment.NewLine +
							"From:    " + getUserName(message.fromUserID) + Environment.NewLine +
                            "Sent:    " + message.messagedate.ToShortDateString() + " "  + message.messagedate.ToLongTimeString() + Environment.NewLine +														
							"To:      " + GetAllToDisplayIDs(message.allToUserIDs) + Environment.NewLine +
							"Subject: " + message.messageSubject + Environment.NewLine + nstbMessageText.Text;
						nstbMessageText.Text = addText;
					}
					else
					{
						string addText = Environment.NewLine + "___________________________________________________________" + Environment.NewLine +
							"From:    " + getUserName(message.fromUserID) + Environment.NewLine +
                            "Sent:    " + message.messagedate.ToShortDateString() + " "  + message.messagedate.ToLongTimeString() + Environment.NewLine +														
							"To:      " + GetAllToDisplayIDs(message.allToUserIDs) + Environment.NewLine +							
							"Subject: " + message.messageSubject + Environment.NewLine + nstbMessageText.Text;
						nstbMessageText.Text = addText;
					}
				}
				// Seeds the display list with whatever To holds now, so prefilled reply recipients
				// are saved even if the To button is never used.
				MasterSelectedDisplayString = nstbTo.Text;
				// The caret goes to the start, before the newline that opens the quoted header, so
				// the user's text lands above the quoted message.
				nstbMessageText.SelectionStart = 0;
				nstbMessageText.Focus();
                

                
			}
			catch (TortaraException neta)
			{
				neta.CallStack.Push(CLASS_NAME, functionName);
				throw neta;
			}
			catch (SqlException sqlEx)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, sqlEx));
			}
			catch (System.Exception ex)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, ex));
			}
		}

		/// <summary>
		/// Maps a comma list of user IDs to display IDs, still comma-separated without spaces. A
		/// trailing comma is ignored, but an empty entry fails Convert.ToInt32 and is rethrown
		/// wrapped.
		/// </summary>
		private string GetAllToDisplayIDs(string allToUserIDs)
		{
			string functionName = "GetAllToDisplayIDs";
			try
			{
				string result = "";
				allToUserIDs = allToUserIDs.TrimEnd(',');
				string[] temp = allToUserIDs.Split(',');
				foreach(string tempItems in temp)
				{
					// One server call per entry: "5,9" gives "<display ID of 5>,<display ID of
					// 9>".
					result = result + CommonMethods.GetUserDisplayIDFromActualID(MainSdiForm.Server, Convert.ToInt32(tempItems)) + ",";
				}
				result = result.TrimEnd(',');
				return result;
			}
			catch (TortaraException neta)
			{
				neta.CallStack.Push(CLASS_NAME, functionName);
				throw neta;
			}
			catch (SqlException sqlEx)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, sqlEx));
			}
			catch (System.Exception ex)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, ex));
			}
		}

	    /// <summary>
	    /// Registers every enabled AYTRichTextBox on the form with the as-you-type checker; if none
	    /// is found, the checker's list is left unchanged.
	    /// </summary>
	    public virtual void LoadTextBoxArray()
	    {
            string functionName = "LoadTextBoxArray()";
            try
            {
                Keyoti.RapidSpell.ComClientInteropSupport comSupport = new Keyoti.RapidSpell.ComClientInteropSupport();
                comSupport.Key = "RAPIDSPELL_LICENSE_KEY";
                
                BuildTextboxControlsArray(this,textBoxArray);


                if (textBoxArray.Count > 0)
                {
                    // The cast to AYTRichTextBox[] holds because BuildTextboxControlsArray adds
                    // only controls of that type.
                    rapidSpellAsYouType1.TextComponents = (Keyoti.RapidSpell.AYTRichTextBox[])textBoxArray.ToArray(typeof(Keyoti.RapidSpell.AYTRichTextBox));
                }
            }
            catch (TortaraException neta)
            {

                neta.CallStack.Push(CLASS_NAME, functionName);

                throw neta;
            }
            catch (System.Exception ex)
            {

                throw (new TortaraException("", CLASS_NAME, functionName, ex));
            }
        }

        /// <summary>
        /// Page can be any container; the recursion reaches boxes nested in panels and group boxes
        /// at any depth, starting from the form itself.
        /// </summary>
        private void BuildTextboxControlsArray(Control Page, ArrayList ayts)
        {
            string functionName = "BuildTextboxControlsArray()";
            try
            {
                foreach (Control ctl in Page.Controls)
                {
                    
               
                    if (ctl is Keyoti.RapidSpell.AYTRichTextBox)
                    {
                        if (ctl.Enabled == true)
                        {

                            // Inserting at 0 leaves the list in reverse order of discovery.
                            ayts.Insert(0, ctl);

                        }
                    }
                    else if (ctl.Controls.Count > 0)
                    {
                        // Only non-checker controls are descended into; disabled checker boxes are
                        // skipped.
                        BuildTextboxControlsArray(ctl, ayts);
                    }
                }
            }
            catch (TortaraException neta)
            {
                neta.CallStack.Push(CLASS_NAME, functionName);

                throw neta;
            }
            catch (System.Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, functionName, ex));
            }

        }

		private string getUserName(int userID)
		{
			string functionName = "getUserName";
			try
			{
                // One blocking server call per lookup; InitForm makes several of these per mode.
                DataSet toUGroupDS = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_retrieve_user_full_name_from_id_p", false, userID)).Result;
				
				// Joins the first two columns with a space; an ID with no row throws on Rows[0]
				// and is rethrown wrapped.
				string toUGroup = Convert.ToString(toUGroupDS.Tables[0].Rows[0][0]) + " " + Convert.ToString(toUGroupDS.Tables[0].Rows[0][1]);

				return toUGroup;
			}
			catch (TortaraException neta)
			{
				neta.CallStack.Push(CLASS_NAME, functionName);
				throw neta;
			}
			catch (SqlException sqlEx)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, sqlEx));
			}
			catch (System.Exception ex)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, ex));
			}
		}

		/// <summary>
		/// The dialog starts from the previous selection, and its result replaces both the To text
		/// and messageObject.toUserIDs.
		/// </summary>
		private void btnTo_Click(object sender, System.EventArgs e)
		{
			string functionName = "btnTo_Click";
			try
			{
				createUserSelection();
				nstbTo.Text = MasterSelectedDisplayString;
				messageObject.toUserIDs = MasterSelectedIDString;
			}
			catch (TortaraException neta)
			{
				neta.CallStack.Push(CLASS_NAME, functionName);
				// Handlers show the error with Error.Show instead of rethrowing, so the failure
				// ends here and the form stays open.
				Error.Show(neta);
			}
			catch (SqlException sqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, functionName, sqlEx));
			}
			catch (System.Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, functionName, ex));
			}
		}

		/// <summary>
		/// CC shares the master selection with To, so the dialog opens with the To users
		/// preselected, and its result then becomes the master set.
		/// </summary>
		private void btnCC_Click(object sender, System.EventArgs e)
		{
			string functionName = "btnCC_Click";
			try
			{
				createUserSelection();
				// CC takes the per-dialog strings, while To takes the master ones.
				nstbCC.Text = SelectedDisplayString;
				messageObject.ccUserIDs = SelectedIDString;
				
			}
			catch (TortaraException neta)
			{
				neta.CallStack.Push(CLASS_NAME, functionName);
				Error.Show(neta);
			}
			catch (SqlException sqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, functionName, sqlEx));
			}
			catch (System.Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, functionName, ex));
			}
		}
		
		/// <summary>
		/// In an async void handler every exception must be caught here, because one escaping it
		/// would not reach a caller. The finally block restores the cursor only after the awaited
		/// send ends.
		/// </summary>
		private async void btnSend_Click(object sender, System.EventArgs e)
		{
			string methodName = "btnSend_Click";
			try
			{
				// Set before any work; the finally block below resets it even when an error
				// occurs.
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if(nstbExternalMail.Text != "")
                {
                    // Must run before validateFields, which reads smtpAddresses; when the box is
                    // empty the array is cleared.
                    getsmtpMailAddys();
                }
                else
                {
                    smtpAddresses = null;
                }
                // validateFields shows its own message boxes, so a false result just stops the
                // send here.
                if (validateFields() == true)
                {
			        // Awaiting keeps the UI responsive while saveMessage runs; any exception from
			        // SendMail reaches the catches below.
			        await SendMail();
                }
			}
			catch (TortaraException neta)
			{
				neta.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(neta);
			}
			catch (SqlException sqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
			}
			catch (System.Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		private async Task<int> SendMail()
		{
			string methodName = "SendMail";
			try
			{
				// In reply modes the recipients come from InitForm, not from any To-button
				// selection: mode 2 sends to the original sender only, mode 3 to the adjusted
				// reply-all list.
				if (mode == 2)
				{
					messageObject.toUserIDs = message.fromUserID.ToString();
				}
				else if (mode == 3)
				{
					messageObject.toUserIDs = message.allToUserIDs.ToString();
				}
				// Example: toUserIDs "5,9" and ccUserIDs "12" give allToUserIDs "5,9,12".
				if (messageObject.ccUserIDs != null)
				{
					messageObject.allToUserIDs = messageObject.toUserIDs.ToString() + "," + messageObject.ccUserIDs.ToString();
				}
				else if (messageObject.toUserIDs != null)
				{
					messageObject.allToUserIDs = messageObject.toUserIDs.ToString();
				}
				messageObject.fromDisplayID = "";
				// The sender is always the current user, whatever the mode.
				messageObject.fromUserID = MainSdiForm.appObject.UserID;
                // The date comes from the server rather than from the local clock.
                messageObject.messagedate = CommonMethods.GetSystemDate(MainSdiForm.Server);
				// messageID and parentMessageID are sent as 0 in every mode.
				messageObject.messageID = 0;
				messageObject.messageStatusID = 1;
				messageObject.messageSubject = nstbSubject.Text;
				// The body is stored twice, as RTF here and as plain text in messageSimpleText.
				messageObject.messageText = nstbMessageText.Rtf;
				messageObject.messageTypeID = 2;
				messageObject.parentMessageID = 0;
				messageObject.systemMessage = false;
                // External copies go out before the internal save; if the save then fails, those
                // copies have already been sent.
                if (nstbExternalMail.Text != "")
                {
                    // Recorded as typed, with its ';' separators, before the SMTP copies go out.
                    messageObject.smtpEmailSentTo = nstbExternalMail.Text;
                    sendSMTPMail();
                }
                else
                {
                    messageObject.smtpEmailSentTo = "";
                }
                // External addresses follow the internal names in the display list, joined with ";
                // ".
                if (nstbExternalMail.Text != "")
                {
                    if (MasterSelectedDisplayString.Length == 0)
                    {
                        MasterSelectedDisplayString = nstbExternalMail.Text;
                    }
                    else
                    {
                        MasterSelectedDisplayString = MasterSelectedDisplayString + "; " + nstbExternalMail.Text;
                    }
                }

                // Text typed into To after the form opens is not copied here; only the text seeded
                // in InitForm and dialog selections reach this string.
                messageObject.allToDisplayIDs = MasterSelectedDisplayString;
                messageObject.messageSimpleText = nstbMessageText.Text;
                await EmailServiceWrapper.saveMessage(MainSdiForm.Server, messageObject);
				// The form closes only after the save returns; a failed save throws past this line
				// and leaves the form open with its contents.
				Close();
                return 0;


			}
			catch (TortaraException neta)
			{
				neta.CallStack.Push(CLASS_NAME, methodName);
				throw neta;
			}
			catch (SqlException sqlEx)
			{
				throw(new TortaraException("", CLASS_NAME, methodName, sqlEx));
			}
			catch (System.Exception ex)
			{
				throw(new TortaraException("", CLASS_NAME, methodName, ex));
			}
		}
		
		private void createUserSelection()
		{
			string functionName = "createUserSelection";
			
			try
			{

				// Cleared so this dialog's result does not append to the previous one.
				SelectedDisplayString = "";
				SelectedIDString = "";
				availableCollection = new SelectionFormCollection();
				selectedCollection = new SelectionFormCollection();                
                // Replaces the empty collection just created with the server's full user list,
                // fetched with a blocking wait.
                availableCollection = Task.Run(() => SelectionFormCollectionServiceWrapper.GetUsers()).Result;

				SelectionFormItem temp;
				
				// Preselects the master IDs by moving each from available to selected, so no user
				// is listed on both sides; IDs with no matching key are dropped.
				if (MasterSelectedIDString.Length > 0)
				{
					string[] temp1 = MasterSelectedIDString.Split(',');
					for (int i = 0; i < temp1.Length; i++)
					{
						// The collection is looked up by key string; Trim tolerates spaces after
						// the commas.
						temp = availableCollection[temp1[i].Trim()];
						if (temp != null)
						{
							selectedCollection.Add(temp);
							availableCollection.Remove(temp);
						}
					}
				}
				
				BaseUserSelectionForm userSelection = new BaseUserSelectionForm();
				
				// The returned collection, not the one passed in, becomes the new selection, and
				// its order sets the order of names and IDs below.
				selectedCollection = userSelection.Display("User Selection", MainSdiForm, availableCollection, selectedCollection);

				// Display names are joined with "; " and keys with ","; keys 5 and 9 give "5,9".
				for (int l = 0; l < selectedCollection.Count; l++)
				{
					if (l == 0)
					{
						SelectedDisplayString += selectedCollection[l].Description;
						SelectedIDString += selectedCollection[l].Key;
					}
					else
					{
						SelectedDisplayString = SelectedDisplayString + "; " + selectedCollection[l].Description;
						SelectedIDString = SelectedIDString + "," + selectedCollection[l].Key;
					}
				}

				// Both branches assign the same value: the latest selection, whether made from To
				// or CC, becomes the master set that the next dialog starts from.
				if (MasterSelectedDisplayString.Length == 0)
				{
					MasterSelectedDisplayString = SelectedDisplayString;
				}
				else
				{
					MasterSelectedDisplayString = SelectedDisplayString;
				}

				if (MasterSelectedIDString.Length == 0)
				{
					MasterSelectedIDString = SelectedIDString;
				}
				else
				{
					MasterSelectedIDString = SelectedIDString;
				}

			}
			catch (TortaraException neta)
			{
				neta.CallStack.Push(CLASS_NAME, functionName);
				throw neta;
			}
			catch (SqlException sqlEx)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, sqlEx));
			}
			catch (System.Exception ex)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, ex));
			}
		}

		/// <summary>
		/// Sends each external address its own plain-text copy through the configured mail server,
		/// signed in with the account and decrypted password from the user's e-mail row. This is
		/// reached only when the external box has text, which needs that box visible and enabled,
		/// so dsuserEmail then holds at least one row.
		/// </summary>
		private void sendSMTPMail()
		{
			string functionName = "sendSMTPMail";
			try
			{
                
				// Only row 0 is used; the password column is stored encrypted and is decrypted
				// once with the server's key before the loop.
				string passwd = dsuserEmail.Tables[0].Rows[0]["password"].ToString();
				string originalPassword = Cryptography.CryptoService.Decrypt(RemoteServices.GetEncryptionKey(MainSdiForm.Server),passwd);
				for (int i = 0; i < smtpAddresses.Length; i++)
				{
					if (smtpAddresses[i] != "")
					{
						// A new client is created per address, pointed at the server named in
						// appObject and signed in with the row's user_Account.
						System.Net.Mail.SmtpClient sc = new System.Net.Mail.SmtpClient(MainSdiForm.appObject.smtpServerName);
						sc.Credentials = new System.Net.NetworkCredential(dsuserEmail.Tables[0].Rows[0]["user_Account"].ToString(), originalPassword);
						// From is userEmail, and the body is the plain Text of the message box, so
						// RTF formatting is not sent.
						System.Net.Mail.MailMessage msg = new System.Net.Mail.MailMessage(userEmail, (string)smtpAddresses[i],nstbSubject.Text,nstbMessageText.Text);
						sc.Send(msg);
					}
				}
			}
			catch (TortaraException neta)
			{
				neta.CallStack.Push(CLASS_NAME, functionName);
				throw neta;
			}
			catch (SqlException sqlEx)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, sqlEx));
			}
			catch (System.Net.Mail.SmtpException)
			{
				// An SMTP failure on any address stops the remaining addresses, shows this box and
				// is not rethrown, so SendMail still goes on to save the internal message.
				MessageBox.Show("An Error has occured while sending external e-mail", "External Mail Error");
			}
			catch (System.Exception ex)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, ex));
			}
		}

		/// <summary>
		/// Once any external address has been parsed, To is no longer required; each address
		/// without '@' shows its own message and blocks sending.
		/// </summary>
		private bool validateFields()
		{
			string functionName = "validateFields";
			try
			{
				bool validateSent = true;
				// An address counts as valid when it contains '@', and null entries are skipped;
				// each bad address shows its own box.
				if (smtpAddresses != null)
				{
					foreach (string mailAddress in smtpAddresses)
					{
						if (mailAddress != null)
						{
							if (mailAddress.IndexOf('@') == -1)
							{
								validateSent = false;
								MessageBox.Show("The external E-mail Address does not appear to be in a valid format", "E-mail format inncorect");
							}
						}
					}
				}
				if (smtpAddresses == null)
				{
					if( nstbTo.Text.Length  <= 0)
					{
						validateSent = false;
						MessageBox.Show("Required field: To...", "Required field: To...");
					}
				}
				
				return validateSent;
			}
			catch (TortaraException neta)
			{
				neta.CallStack.Push(CLASS_NAME, functionName);
				throw neta;
			}
			catch (SqlException sqlEx)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, sqlEx));
			}
			catch (System.Exception ex)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, ex));
			}
		}

		private void getsmtpMailAddys()
		{
			string functionName = "getsmtpMailAddys";
			try
			{
				int mailCount = 0;
                foreach (char c in nstbExternalMail.Text.ToCharArray())
				{
					if (c == ';')
					{
						mailCount++;
					}
				}
				mailCount++;
				smtpAddresses = new string[mailCount];
				for (int count = 1; count <= mailCount; count++)
				{
                    smtpAddresses[count-1] = Common.CommonMethods.ParseString(nstbExternalMail.Text, ";", count);
				}
			}
			catch (TortaraException neta)
			{
				neta.CallStack.Push(CLASS_NAME, functionName);
				throw neta;
			}
			catch (SqlException sqlEx)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, sqlEx));
			}
			catch (System.Exception ex)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, ex));
			}
		}

		

		/// <summary>
		/// Runs when To or CC loses focus; the cast of sender assumes it is an NSimpleTextBox.
		/// </summary>
		private void check_user_names(object sender, System.EventArgs e)
		{
			string functionName = "check_user_names";
			try
			{
                
				if((nstbTo.Text.Length != 0))
				{
					// Entries 1 to c are checked, where c is the stringCount result for ';'.
					int c = CommonMethods.stringCount(nstbTo.Text, ';');
					string userName ="";
					string faultyUser="";
					// Starts true, so when c is 0 or no name is checked, no error is reported.
					bool check = true;
					for(int i = 1; i <= c; i++)
					{
						//now run through the actual username
						userName =  CommonMethods.ParseString(nstbTo.Text, ";", i);
						// The comparison ignores case and uses column 0. check ends as the result
						// for the last row tried, or stays true if validUserNames has no rows.
						for(int a = 1; a <= validUserNames.Tables[0].Rows.Count; a++)
						{
							if(userName.ToLower() == validUserNames.Tables[0].Rows[a-1][0].ToString().ToLower()){
								check = true;
								break;
							}
							else
							{
								check = false;
								faultyUser = userName;
							}
						} //end of valid user names for loop
						// Stops at the first name that matched no row; faultyUser then holds that
						// name.
						if(!check)
							break; //then the lookup for a faulty username stops
						
					} // end of common.stringcount for loop
					if(!check)
					{
						System.Windows.Forms.MessageBox.Show("One of the User Names entered is Invalid, please check the user names again.");
						// Selects the first occurrence of the failing name in the box that lost
						// focus.
						int startOfFaultyUser =  ((NSimpleTextBox) sender).Text.IndexOf(faultyUser);
						((NSimpleTextBox) sender).Focus();                    
						((NSimpleTextBox) sender).Select(startOfFaultyUser, faultyUser.Length);
					}
				}
			}
			catch (TortaraException neta)
			{
				neta.CallStack.Push(CLASS_NAME, functionName);
				Error.Show(neta);
			}
			catch (SqlException sqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, functionName, sqlEx));
			}
			catch (System.Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, functionName, ex));
			}
		}

		private void tsbtnSpellCheck_Click(object sender, System.EventArgs e)
		{
			string functionName = "tsbtnSpellCheck_Click";
			try
			{
				// Exceptions from checkSpelling arrive wrapped and are shown here rather than
				// rethrown.
				checkSpelling();
			}
			catch (TortaraException neta)
			{
				neta.CallStack.Push(CLASS_NAME, functionName);
				Error.Show(neta);
			}
			catch (SqlException sqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, functionName, sqlEx));
			}
			catch (System.Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, functionName, ex));
			}
		}

		private void checkSpelling()
		{
			string functionName = "checkSpelling";
			try
			{
                // The dialog checks only the message body; the designer's coupler links it to the
                // as-you-type checker.
                rapidSpellDialog1.TextBoxBaseToCheck = nstbMessageText;
                // The designer sets this dialog's Modal property to false.
                rapidSpellDialog1.Check();

			}
			catch (TortaraException neta)
			{
				neta.CallStack.Push(CLASS_NAME, functionName);
				throw neta;
			}
			catch (SqlException sqlEx)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, sqlEx));
			}
			catch (System.Exception ex)
			{
				throw(new TortaraException("", CLASS_NAME, functionName, ex));
			}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseNewEmailForm));
            this.rapidSpellDialog1 = new Keyoti.RapidSpell.RapidSpellDialog();
            this.rapidSpellAsYouType1 = new Keyoti.RapidSpell.RapidSpellAsYouType(this.components);
            this.rapidSpellAYTDialogCoupler1 = new Keyoti.RapidSpell.RapidSpellAYTDialogCoupler();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSend = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnSpellCheck = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ngbExternalMail = new Tortara.Framework.Controls.NGroupBox();
            this.nstbExternalMail = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nlbnEmail = new Tortara.Framework.Controls.NLabel();
            this.nPanel2 = new Tortara.Framework.Controls.NPanel();
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            this.nbgMeth = new Tortara.Framework.Controls.NGroupBox();
            this.nstbMessageText = new Keyoti.RapidSpell.AYTRichTextBox();
            this.nstbSubject = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblSubject = new Tortara.Framework.Controls.NLabel();
            this.nstbCC = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nstbTo = new Tortara.Framework.Controls.NSimpleTextBox();
            this.btnCC = new Tortara.Framework.Controls.NButton();
            this.btnTo = new Tortara.Framework.Controls.NButton();
            this.toolStrip1.SuspendLayout();
            this.ngbExternalMail.SuspendLayout();
            this.nPanel2.SuspendLayout();
            this.nPanel1.SuspendLayout();
            this.nbgMeth.SuspendLayout();
            this.SuspendLayout();
            // 
            // rapidSpellDialog1
            // 
            this.rapidSpellDialog1.AllowAnyCase = false;
            this.rapidSpellDialog1.AllowMixedCase = false;
            this.rapidSpellDialog1.AlwaysShowDialog = false;
            this.rapidSpellDialog1.BackColor = System.Drawing.Color.Empty;
            this.rapidSpellDialog1.CheckCompoundWords = false;
            this.rapidSpellDialog1.ConsiderationRange = 80;
            this.rapidSpellDialog1.ControlBox = true;
            this.rapidSpellDialog1.DictFilePath = null;
            this.rapidSpellDialog1.FindCapitalizedSuggestions = false;
            this.rapidSpellDialog1.ForeColor = System.Drawing.Color.Empty;
            this.rapidSpellDialog1.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.rapidSpellDialog1.GUILanguage = Keyoti.RapidSpell.LanguageType.English;
            this.rapidSpellDialog1.Icon = null;
            this.rapidSpellDialog1.IgnoreCapitalizedWords = false;
            this.rapidSpellDialog1.IgnoreURLsAndEmailAddresses = true;
            this.rapidSpellDialog1.IgnoreWordsWithDigits = true;
            this.rapidSpellDialog1.IgnoreXML = false;
            this.rapidSpellDialog1.IncludeUserDictionaryInSuggestions = false;
            this.rapidSpellDialog1.LanguageParser = Keyoti.RapidSpell.LanguageType.English;
            this.rapidSpellDialog1.Location = new System.Drawing.Point(300, 200);
            this.rapidSpellDialog1.LookIntoHyphenatedText = true;
            this.rapidSpellDialog1.MdiParent = null;
            this.rapidSpellDialog1.MinimizeBox = true;
            this.rapidSpellDialog1.Modal = false;
            this.rapidSpellDialog1.ModalAutoDispose = true;
            this.rapidSpellDialog1.ModalOwner = null;
            this.rapidSpellDialog1.QueryTextBoxMultiline = true;
            this.rapidSpellDialog1.SeparateHyphenWords = false;
            this.rapidSpellDialog1.ShowFinishedBoxAtEnd = true;
            this.rapidSpellDialog1.ShowInTaskbar = false;
            this.rapidSpellDialog1.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Auto;
            this.rapidSpellDialog1.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.rapidSpellDialog1.SuggestionsMethod = Keyoti.RapidSpell.SuggestionsMethodType.HashingSuggestions;
            this.rapidSpellDialog1.SuggestSplitWords = true;
            this.rapidSpellDialog1.TextBoxBaseToCheck = null;
            this.rapidSpellDialog1.Texts.AddButtonText = "A&dd";
            this.rapidSpellDialog1.Texts.CancelButtonText = "Canc&el";
            this.rapidSpellDialog1.Texts.ChangeAllButtonText = "Chan&ge All";
            this.rapidSpellDialog1.Texts.ChangeButtonText = "&Change";
            this.rapidSpellDialog1.Texts.CheckCompletePopUpText = "The spelling check is complete.";
            this.rapidSpellDialog1.Texts.CheckCompletePopUpTitle = "Spelling";
            this.rapidSpellDialog1.Texts.CheckingSpellingText = "Checking Document...";
            this.rapidSpellDialog1.Texts.DialogTitleText = "Spelling";
            this.rapidSpellDialog1.Texts.FindingSuggestionsLabelText = "Finding Suggestions...";
            this.rapidSpellDialog1.Texts.FindSuggestionsLabelText = "Find Suggestions?";
            this.rapidSpellDialog1.Texts.FinishedCheckingSelectionPopUpText = "Finished checking selection, would you like to check the rest of the text?";
            this.rapidSpellDialog1.Texts.FinishedCheckingSelectionPopUpTitle = "Finished Checking Selection";
            this.rapidSpellDialog1.Texts.IgnoreAllButtonText = "Ignore &All";
            this.rapidSpellDialog1.Texts.IgnoreButtonText = "&Ignore";
            this.rapidSpellDialog1.Texts.InDictionaryLabelText = "In Dictionary:";
            this.rapidSpellDialog1.Texts.NoSuggestionsText = "No Suggestions.";
            this.rapidSpellDialog1.Texts.NotInDictionaryLabelText = "Not In Dictionary:";
            this.rapidSpellDialog1.Texts.RemoveDuplicateWordText = "Remove duplicate word";
            this.rapidSpellDialog1.Texts.ResumeButtonText = "&Resume";
            this.rapidSpellDialog1.Texts.SuggestionsLabelText = "Suggestions:";
            this.rapidSpellDialog1.ThirdPartyTextComponentToCheck = null;
            this.rapidSpellDialog1.TopLevel = true;
            this.rapidSpellDialog1.TopMost = false;
            this.rapidSpellDialog1.UserDictionaryFile = null;
            this.rapidSpellDialog1.V2Parser = true;
            this.rapidSpellDialog1.WarnDuplicates = true;
            // 
            // rapidSpellAsYouType1
            // 
            this.rapidSpellAsYouType1.AddMenuText = "Add";
            this.rapidSpellAsYouType1.AllowAnyCase = false;
            this.rapidSpellAsYouType1.AllowMixedCase = false;
            this.rapidSpellAsYouType1.CheckAsYouType = true;
            this.rapidSpellAsYouType1.CheckCompoundWords = false;
            this.rapidSpellAsYouType1.ConsiderationRange = 80;
            this.rapidSpellAsYouType1.DictFilePath = null;
            this.rapidSpellAsYouType1.FindCapitalizedSuggestions = false;
            this.rapidSpellAsYouType1.GUILanguage = Keyoti.RapidSpell.LanguageType.English;
            this.rapidSpellAsYouType1.IgnoreAllMenuText = "Ignore All";
            this.rapidSpellAsYouType1.IgnoreCapitalizedWords = false;
            this.rapidSpellAsYouType1.IgnoreURLsAndEmailAddresses = true;
            this.rapidSpellAsYouType1.IgnoreWordsWithDigits = true;
            this.rapidSpellAsYouType1.IgnoreXML = false;
            this.rapidSpellAsYouType1.IncludeUserDictionaryInSuggestions = false;
            this.rapidSpellAsYouType1.LanguageParser = Keyoti.RapidSpell.LanguageType.English;
            this.rapidSpellAsYouType1.LookIntoHyphenatedText = true;
            this.rapidSpellAsYouType1.SeparateHyphenWords = false;
            this.rapidSpellAsYouType1.ShowAddMenuOption = true;
            this.rapidSpellAsYouType1.ShowSuggestionsContextMenu = true;
            this.rapidSpellAsYouType1.ShowSuggestionsWhenTextIsSelected = false;
            this.rapidSpellAsYouType1.SuggestionsMethod = Keyoti.RapidSpell.SuggestionsMethodType.HashingSuggestions;
            this.rapidSpellAsYouType1.SuggestSplitWords = true;
            this.rapidSpellAsYouType1.TextComponent = null;
            this.rapidSpellAsYouType1.UnderlineColor = System.Drawing.Color.Red;
            this.rapidSpellAsYouType1.UnderlineStyle = Keyoti.RapidSpell.UnderlineStyle.Squiggle;
            this.rapidSpellAsYouType1.UpdateAllTextBoxes = true;
            this.rapidSpellAsYouType1.UserDictionaryFile = null;
            this.rapidSpellAsYouType1.V2Parser = true;
            // 
            // rapidSpellAYTDialogCoupler1
            // 
            this.rapidSpellAYTDialogCoupler1.RapidSpellAsYouType = this.rapidSpellAsYouType1;
            this.rapidSpellAYTDialogCoupler1.RapidSpellDialog = this.rapidSpellDialog1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSend,
            this.toolStripSeparator1,
            this.tsbtnSpellCheck,
            this.toolStripSeparator2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(696, 25);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnSend
            // 
            this.btnSend.Image = ((System.Drawing.Image)(resources.GetObject("btnSend.Image")));
            this.btnSend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(62, 22);
            this.btnSend.Text = "&Send...";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnSpellCheck
            // 
            this.tsbtnSpellCheck.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSpellCheck.Image")));
            this.tsbtnSpellCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSpellCheck.Name = "tsbtnSpellCheck";
            this.tsbtnSpellCheck.Size = new System.Drawing.Size(69, 22);
            this.tsbtnSpellCheck.Text = "S&pelling";
            this.tsbtnSpellCheck.Click += new System.EventHandler(this.tsbtnSpellCheck_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // ngbExternalMail
            // 
            this.ngbExternalMail.AssociatedLabel = null;
            this.ngbExternalMail.CanGrowHorizontally = false;
            this.ngbExternalMail.CanGrowVertically = false;
            this.ngbExternalMail.Controls.Add(this.nstbExternalMail);
            this.ngbExternalMail.Controls.Add(this.nlbnEmail);
            this.ngbExternalMail.FixedHeight = 0D;
            this.ngbExternalMail.FixedWidth = 0D;
            this.ngbExternalMail.HeightFactor = 1D;
            this.ngbExternalMail.Location = new System.Drawing.Point(12, 5);
            this.ngbExternalMail.Name = "ngbExternalMail";
            this.ngbExternalMail.Required = false;
            this.ngbExternalMail.Size = new System.Drawing.Size(672, 41);
            this.ngbExternalMail.TabIndex = 10;
            this.ngbExternalMail.TabStop = false;
            this.ngbExternalMail.Text = "External E-mail";
            this.ngbExternalMail.WidthFactor = 1D;
            // 
            // nstbExternalMail
            // 
            this.nstbExternalMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nstbExternalMail.AssociatedLabel = null;
            this.nstbExternalMail.HiddenText = "";
            this.nstbExternalMail.IsDirty = false;
            this.nstbExternalMail.Location = new System.Drawing.Point(86, 16);
            this.nstbExternalMail.Name = "nstbExternalMail";
            this.nstbExternalMail.Required = false;
            this.nstbExternalMail.ShowCutCopyPasteContextMenu = false;
            this.nstbExternalMail.Size = new System.Drawing.Size(580, 19);
            this.nstbExternalMail.TabIndex = 1;
            this.nstbExternalMail.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.nstbExternalMail.UnderlineYOffset = 0;
            // 
            // nlbnEmail
            // 
            this.nlbnEmail.AssociatedLabel = null;
            this.nlbnEmail.AutoSize = true;
            this.nlbnEmail.IsDataLabel = false;
            this.nlbnEmail.Location = new System.Drawing.Point(4, 19);
            this.nlbnEmail.Name = "nlbnEmail";
            this.nlbnEmail.Required = false;
            this.nlbnEmail.Size = new System.Drawing.Size(76, 13);
            this.nlbnEmail.TabIndex = 0;
            this.nlbnEmail.Text = "E-mail Address";
            // 
            // nPanel2
            // 
            this.nPanel2.AssociatedLabel = null;
            this.nPanel2.BackColor = System.Drawing.Color.Transparent;
            this.nPanel2.CanGrowHorizontally = false;
            this.nPanel2.CanGrowVertically = false;
            this.nPanel2.Controls.Add(this.ngbExternalMail);
            this.nPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.nPanel2.FixedHeight = 0D;
            this.nPanel2.FixedWidth = 0D;
            this.nPanel2.HeightFactor = 1D;
            this.nPanel2.Location = new System.Drawing.Point(0, 25);
            this.nPanel2.Name = "nPanel2";
            this.nPanel2.Required = false;
            this.nPanel2.Size = new System.Drawing.Size(696, 51);
            this.nPanel2.TabIndex = 11;
            this.nPanel2.WidthFactor = 1D;
            // 
            // nPanel1
            // 
            this.nPanel1.AssociatedLabel = null;
            this.nPanel1.BackColor = System.Drawing.Color.Transparent;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.Controls.Add(this.nbgMeth);
            this.nPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nPanel1.FixedHeight = 0D;
            this.nPanel1.FixedWidth = 0D;
            this.nPanel1.HeightFactor = 1D;
            this.nPanel1.Location = new System.Drawing.Point(0, 76);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Required = false;
            this.nPanel1.Size = new System.Drawing.Size(696, 354);
            this.nPanel1.TabIndex = 12;
            this.nPanel1.WidthFactor = 1D;
            // 
            // nbgMeth
            // 
            this.nbgMeth.AssociatedLabel = null;
            this.nbgMeth.CanGrowHorizontally = false;
            this.nbgMeth.CanGrowVertically = false;
            this.nbgMeth.Controls.Add(this.nstbMessageText);
            this.nbgMeth.Controls.Add(this.nstbSubject);
            this.nbgMeth.Controls.Add(this.lblSubject);
            this.nbgMeth.Controls.Add(this.nstbCC);
            this.nbgMeth.Controls.Add(this.nstbTo);
            this.nbgMeth.Controls.Add(this.btnCC);
            this.nbgMeth.Controls.Add(this.btnTo);
            this.nbgMeth.FixedHeight = 0D;
            this.nbgMeth.FixedWidth = 0D;
            this.nbgMeth.HeightFactor = 1D;
            this.nbgMeth.Location = new System.Drawing.Point(12, 2);
            this.nbgMeth.Name = "nbgMeth";
            this.nbgMeth.Required = false;
            this.nbgMeth.Size = new System.Drawing.Size(672, 339);
            this.nbgMeth.TabIndex = 13;
            this.nbgMeth.TabStop = false;
            this.nbgMeth.Text = "Solsalio Internal E-mail";
            this.nbgMeth.WidthFactor = 1D;
            // 
            // nstbMessageText
            // 
            this.nstbMessageText.AcceptsTab = true;
            this.nstbMessageText.Location = new System.Drawing.Point(53, 100);
            this.nstbMessageText.Name = "nstbMessageText";
            this.nstbMessageText.ShowCutCopyPasteContextMenu = false;
            this.nstbMessageText.Size = new System.Drawing.Size(613, 233);
            this.nstbMessageText.TabIndex = 24;
            this.nstbMessageText.Text = "";
            this.nstbMessageText.UnderlineYOffset = 0;
            this.nstbMessageText.UseUndoCompatibleTextAccess = false;
            // 
            // nstbSubject
            // 
            this.nstbSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nstbSubject.AssociatedLabel = null;
            this.nstbSubject.HiddenText = "";
            this.nstbSubject.IsDirty = false;
            this.nstbSubject.Location = new System.Drawing.Point(53, 75);
            this.nstbSubject.Name = "nstbSubject";
            this.nstbSubject.Required = false;
            this.nstbSubject.ShowCutCopyPasteContextMenu = false;
            this.nstbSubject.Size = new System.Drawing.Size(613, 19);
            this.nstbSubject.TabIndex = 23;
            this.nstbSubject.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.TextAlphaNumeric;
            this.nstbSubject.UnderlineYOffset = 0;
            // 
            // lblSubject
            // 
            this.lblSubject.AssociatedLabel = null;
            this.lblSubject.AutoSize = true;
            this.lblSubject.IsDataLabel = false;
            this.lblSubject.Location = new System.Drawing.Point(4, 78);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Required = false;
            this.lblSubject.Size = new System.Drawing.Size(49, 13);
            this.lblSubject.TabIndex = 22;
            this.lblSubject.Text = "Subject :";
            // 
            // nstbCC
            // 
            this.nstbCC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nstbCC.AssociatedLabel = null;
            this.nstbCC.HiddenText = "";
            this.nstbCC.IsDirty = false;
            this.nstbCC.Location = new System.Drawing.Point(53, 48);
            this.nstbCC.Name = "nstbCC";
            this.nstbCC.Required = false;
            this.nstbCC.ShowCutCopyPasteContextMenu = false;
            this.nstbCC.Size = new System.Drawing.Size(613, 19);
            this.nstbCC.TabIndex = 21;
            this.nstbCC.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.TextAlphaNumeric;
            this.nstbCC.UnderlineYOffset = 0;
            this.nstbCC.Visible = false;
            this.nstbCC.Leave += new System.EventHandler(this.check_user_names);
            // 
            // nstbTo
            // 
            this.nstbTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nstbTo.AssociatedLabel = null;
            this.nstbTo.HiddenText = "";
            this.nstbTo.IsDirty = false;
            this.nstbTo.Location = new System.Drawing.Point(53, 19);
            this.nstbTo.Name = "nstbTo";
            this.nstbTo.Required = false;
            this.nstbTo.ShowCutCopyPasteContextMenu = false;
            this.nstbTo.Size = new System.Drawing.Size(613, 19);
            this.nstbTo.TabIndex = 20;
            this.nstbTo.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.TextAlphaNumeric;
            this.nstbTo.UnderlineYOffset = 0;
            this.nstbTo.Leave += new System.EventHandler(this.check_user_names);
            // 
            // btnCC
            // 
            this.btnCC.AssociatedLabel = null;
            this.btnCC.AssociatedMenuName = null;
            this.btnCC.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnCC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCC.Location = new System.Drawing.Point(6, 48);
            this.btnCC.Name = "btnCC";
            this.btnCC.Required = false;
            this.btnCC.Size = new System.Drawing.Size(41, 23);
            this.btnCC.TabIndex = 19;
            this.btnCC.Text = "&CC...";
            this.btnCC.UseVisualStyleBackColor = true;
            this.btnCC.Visible = false;
            this.btnCC.Click += new System.EventHandler(this.btnCC_Click);
            // 
            // btnTo
            // 
            this.btnTo.AssociatedLabel = null;
            this.btnTo.AssociatedMenuName = null;
            this.btnTo.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTo.Location = new System.Drawing.Point(6, 19);
            this.btnTo.Name = "btnTo";
            this.btnTo.Required = false;
            this.btnTo.Size = new System.Drawing.Size(41, 23);
            this.btnTo.TabIndex = 18;
            this.btnTo.Text = "&To...";
            this.btnTo.UseVisualStyleBackColor = true;
            this.btnTo.Click += new System.EventHandler(this.btnTo_Click);
            // 
            // BaseNewEmailForm
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(696, 430);
            this.Controls.Add(this.nPanel1);
            this.Controls.Add(this.nPanel2);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "BaseNewEmailForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Compose Mail";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ngbExternalMail.ResumeLayout(false);
            this.ngbExternalMail.PerformLayout();
            this.nPanel2.ResumeLayout(false);
            this.nPanel1.ResumeLayout(false);
            this.nbgMeth.ResumeLayout(false);
            this.nbgMeth.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}

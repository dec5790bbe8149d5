/*
 * Shows one broadcast alert. The constructor stores the values in properties, then SetFields
 * copies them into the labels and the rich text box, turns the numeric priority into a word and
 * hides the Acknowledge button for alerts already notified. Clicking Acknowledge hides the button,
 * shows a message box and then raises ViewAlertClicked with the alert's MessageID through
 * OnViewAlertClicked. Inner methods wrap any failure in a TortaraException tagged with class and
 * method name and rethrow it, while the UI event handlers show the error with Error.Show instead.
 */
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using System;
using System.Windows.Forms;

namespace Solsalio.Controls
{
    public partial class BroadCastAlertMinView : UserControl
    {
        /// <summary>
        /// Used in every call-stack push and exception wrapper so errors report this class.
        /// </summary>
        private const string CLASS_NAME = "BroadCastAlertMinView";
        #region Public Properties

        /// <summary>
        /// Sent to subscribers in BroadCastAlertClickedEventArgs when ViewAlertClicked is raised.
        /// </summary>
        public int MessageID { get; set; }
        public string Title { get; set; }
        public DateTime ReceivedDate { get; set; }
        public int Priority { get; set; }
        public string AlertText { get; set; }
        public bool IsNotified { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent has to run before SetFields, which writes into the controls it
        /// creates, and the properties have to be set before SetFields reads them. SetFields runs
        /// only here, so changing a property later does not update the display.
        /// </summary>
        public BroadCastAlertMinView(int messageId, string title, DateTime receivedDate, int priority, string text, bool is_notified)
        {
            InitializeComponent();
            MessageID = messageId;
            Title = title;
            ReceivedDate = receivedDate;
            Priority = priority;
            AlertText = text;
            IsNotified = is_notified;

            SetFields();
        }

        #endregion Constructors

        #region Functions

        /// <summary>
        /// Set the fields.
        /// </summary>
        private void SetFields()
        {
            string METHOD_NAME = "SetFields";

            try
            {
                lblTitle.Text = Title;
                lblReceivedOnVal.Text = ReceivedDate.ToShortDateString();
                // The Rtf setter expects RTF markup; text that is not valid RTF makes it throw,
                // and the general catch below wraps that in a TortaraException.
                rtfMessageText.Rtf = AlertText;
                string priorityStr = "";
                // For example, Priority 4 gives "Critical"; any value outside 1 to 5 keeps the
                // empty string, so the priority label is left blank.
                switch (Priority)
                {
                    case 1: priorityStr = "Low"; break;
                    case 2: priorityStr = "Medium"; break;
                    case 3: priorityStr = "High"; break;
                    case 4: priorityStr = "Critical"; break;
                    case 5: priorityStr = "Emergency"; break;
                    default: break;
                }
                // An alert that is already notified has no Acknowledge button to press.
                if (IsNotified)
                {
                    btnAcknowledge.Visible = false;
                }
                else
                {
                    btnAcknowledge.Visible = true;
                }
                lblPriorityVal.Text = priorityStr;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // An exception already wrapped further down only gets this frame added, so it is
                // not wrapped twice.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                // SQL errors and all other exceptions are wrapped the same way, with an empty
                // message.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        #endregion Functions

        #region Events

        /// <summary>
        /// As an entry point from the UI, this handler shows errors to the user instead of
        /// rethrowing them.
        /// </summary>
        private void lblView_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string METHOD_NAME = "lblView_LinkClicked";

            try
            {
                OnViewAlertClicked();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException oe)
            {
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, oe));
            }
            catch (Exception e2)
            {
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e2));
            }
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Fire the alert clicked event.
        /// </summary>
        private void OnViewAlertClicked()
        {
            string METHOD_NAME = "OnViewAlertClicked";

            try
            {
                // With no subscriber nothing is raised, so acknowledging then only hides the
                // button and shows the message.
                if (ViewAlertClicked != null)
                {
                    ViewAlertClicked(this, new BroadCastAlertClickedEventArgs() { MessageID = this.MessageID });
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// For notifying the alert has been viewed.
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">EventArgs</param>
        private void btnAcknowledge_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnAcknowledge_Click";
            try
            {
                // The button is hidden first and the message box blocks until it is dismissed, and
                // only then are subscribers notified. If a subscriber throws, the error is shown
                // but the button stays hidden.
                btnAcknowledge.Visible = false;
                MessageBox.Show("Alert has been Acknowledged", "Alert Acknowledged");
                OnViewAlertClicked();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException oe)
            {
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, oe));
            }
            catch (Exception e2)
            {
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e2));
            }
        }

        #endregion EventHandlers

        #region Event Fields

        /// <summary>
        /// Make it public so it can be accessed from the outside.
        /// </summary>
        public EventHandler<BroadCastAlertClickedEventArgs> ViewAlertClicked;

        #endregion Event Fields
    }

    /// <summary>
    /// Carries only the alert's ID, which subscribers use to tell which alert was acknowledged.
    /// </summary>
    public class BroadCastAlertClickedEventArgs : EventArgs
    {
        public int MessageID { get; set; }
    }
}

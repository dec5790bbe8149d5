/*
 * Lists notification messages from a TortaraMessageList in one task-pane group and acts on the
 * ones the user clicks. DisplayMessageNotifications rebuilds the group and the _messages map from
 * each shown task to its message. TaskPane_Click looks the clicked item up in that map, performs
 * one action, then raises OnItemNotify. RepaintBackground draws a vertical gradient into a bitmap;
 * the colour constructor, ForcePaint and every pane resize call it. Public methods push their name
 * onto a TortaraException and rethrow, while the event handlers show the error instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ExplorerTaskPane;
using Tortara.Framework.Common;

namespace Tortara.Framework.Forms
{
    /// <summary>
    /// What a clicked item of the messages pane stands for: a plain message, or an async job the
    /// server should mark as notified.
    /// </summary>
    public enum messagingPaneItemType
    {
        Message,
        AsyncJobID
    }

    /// <summary>
    /// Raised by MessagingPane.OnItemNotify when the user has acted on an item. ItemID is the
    /// async job id for AsyncJobID items, 0 otherwise.
    /// </summary>
    public class MessageItemNotifyEventArgs : EventArgs
    {
        public messagingPaneItemType ItemType { get; private set; }
        public int ItemID { get; private set; }

        public MessageItemNotifyEventArgs(messagingPaneItemType itemType, int itemID)
        {
            ItemType = itemType;
            ItemID = itemID;
        }
    }

    /// <summary>
    /// Task pane with one "Messages" group listing the notifications the main window collects
    /// (mail, digital signing, broadcast alerts, async jobs...): each collection as a caption
    /// with its count, then its messages. Clicking a message opens its screen through the parent
    /// SdiForm's menu handler, opens its download, or shows a job's errors.
    /// </summary>
    public class MessagingPane : System.Windows.Forms.UserControl
    {
        #region Definitions

        public Xceed.SmartUI.Controls.ExplorerTaskPane.SmartExplorerTaskPane paneMessages;
        public Xceed.SmartUI.Controls.ExplorerTaskPane.Group grpMessages;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Both colours stay Color.Empty when the parameterless constructor is used, and
        /// RepaintBackground then draws nothing.
        /// </summary>
        private Color _backgroundTop;
        private Color _backgroundBottom;

        /// <summary>
        /// Pushed with the method name onto each TortaraException's call stack, so the error shows
        /// the path through this class.
        /// </summary>
        private string CLASS_NAME = "MessagingPane";

        /// <summary>
        /// The message behind each task shown, for the click.
        /// </summary>
        private Dictionary<SmartItem, BaseTortaraMessage> _messages = new Dictionary<SmartItem, BaseTortaraMessage>();

        /// <summary>
        /// Raised after the click's action, never for captions; the null-conditional invoke makes a
        /// missing subscriber harmless.
        /// </summary>
        public event EventHandler<MessageItemNotifyEventArgs> OnItemNotify;
        #endregion

        #region Constructor

        public MessagingPane()
        {
            InitializeComponent();
        }

        public MessagingPane(Color _bgTop, Color _bgBottom)
        {
            InitializeComponent();
            _backgroundTop = _bgTop;
            _backgroundBottom = _bgBottom;
            // This colour is what shows until a gradient image is drawn, for example while the
            // pane still has zero size.
            paneMessages.BackColor = Color.WhiteSmoke;

            // The first gradient is drawn at the designer size of 224 by 493; later resizes redraw
            // it.
            RepaintBackground();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the group from the list: per collection a caption "description (count)",
        /// then one entry per message. An empty list clears it.
        /// </summary>
        public void DisplayMessageNotifications(TortaraMessageList ml)
        {
            string c = "DisplayMessageNotifications()";

            try
            {
                // The group and the map are cleared together so that the map holds only items now
                // on screen and a stale task cannot reach an old message.
                grpMessages.Items.Clear();
                _messages.Clear();

                if (ml != null)
                {
                    foreach (BaseTortaraMessageCollection collection in ml)
                    {
                        // For a collection described as "Mail" whose CountForDisplay is 3, the
                        // caption reads "Mail (3)".
                        Task caption = new Task(collection.MessageTypeDesc + " (" + collection.CountForDisplay.ToString() + ")");
                        // Captions are disabled and never put in _messages, so TaskPane_Click
                        // ignores them.
                        caption.Enabled = false;
                        grpMessages.Items.Add(caption);

                        foreach (BaseTortaraMessage message in collection)
                        {
                            Task messageTask = new Task(message.MessageDescription);
                            // A null menu name becomes empty; this Key is later copied into the
                            // launched menu item's Key and AccessibleDescription.
                            messageTask.Key = message.screenToLaunchMenuName ?? string.Empty;
                            messageTask.Tag = message.screenToLaunchTag;
                            messageTask.ToolTipText = message.MessageDescription;
                            // Red marks an async job that failed; clicking it shows its errors
                            // instead of opening a screen.
                            if (message.IsAsyncItemError)
                                messageTask.ForeColor = Color.Red;
                            grpMessages.Items.Add(messageTask);
                            _messages[messageTask] = message;
                        }
                    }
                }

                paneMessages.Refresh();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                // The same exception object is rethrown with this frame added, so the caller can
                // push its own name on top.
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (Exception exc)
            {
                // Any other exception is wrapped with an empty message and this class and method
                // as its origin.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, c, exc);
            }
        }

        /// <summary>
        /// Redraws the background at the current size and repaints the pane.
        /// </summary>
        public void ForcePaint()
        {
            string c = "ForcePaint()";

            try
            {
                RepaintBackground();
                paneMessages.Refresh();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (Exception exc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, c, exc);
            }
        }

        private void RepaintBackground()
        {
            string c = "RepaintBackground";

            try
            {
                // Without both colours there is no gradient to draw, and a zero width or height
                // would make the Bitmap constructor throw.
                if (_backgroundTop != Color.Empty && _backgroundBottom != Color.Empty && paneMessages.Width > 0 && paneMessages.Height > 0)
                {
                    Rectangle Area = paneMessages.ClientRectangle;
                    Bitmap b = new Bitmap(paneMessages.Width, paneMessages.Height);
                    Graphics g = Graphics.FromImage(b);
                    // An angle of 90 degrees runs the gradient from top to bottom: _backgroundTop
                    // at the top edge, _backgroundBottom at the bottom.
                    System.Drawing.Drawing2D.LinearGradientBrush gradiant = new System.Drawing.Drawing2D.LinearGradientBrush(Area, _backgroundTop, _backgroundBottom, 90f);
                    g.FillRectangle(gradiant, new Rectangle(0, 0, paneMessages.Width, paneMessages.Height));
                    paneMessages.BackgroundImage = b;
                    // Stretch keeps the image covering the whole pane until the next resize
                    // redraws it at the new size.
                    paneMessages.BackgroundImageLayout = ImageLayout.Stretch;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (Exception exc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, c, exc);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Resize and ItemClick are hooked here; those two handlers carry all the repaint and click
        /// behaviour.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            paneMessages = new SmartExplorerTaskPane(components);
            grpMessages = new Xceed.SmartUI.Controls.ExplorerTaskPane.Group("Messages");
            ((System.ComponentModel.ISupportInitialize)paneMessages).BeginInit();
            SuspendLayout();
            // 
            // paneMessages
            // 
            paneMessages.Cursor = System.Windows.Forms.Cursors.Default;
            paneMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            paneMessages.Items.AddRange(new Xceed.SmartUI.SmartItem[] { this.grpMessages });
            paneMessages.Location = new System.Drawing.Point(0, 0);
            paneMessages.Name = "paneMessages";
            paneMessages.Size = new System.Drawing.Size(224, 493);
            paneMessages.TabIndex = 0;
            paneMessages.Text = "paneMessages";
            paneMessages.Resize += new System.EventHandler(paneMessages_Resize);
            paneMessages.ItemClick += new Xceed.SmartUI.SmartItemClickEventHandler(TaskPane_Click);
            // 
            // grpMessages
            // 
            grpMessages.Name = "grpMessages";
            grpMessages.Text = "Messages";
            // 
            // MessagingPane
            // 
            Controls.Add(paneMessages);
            Name = "MessagingPane";
            Size = new System.Drawing.Size(224, 493);
            ((System.ComponentModel.ISupportInitialize)paneMessages).EndInit();
            ResumeLayout(false);
        }
        #endregion

        #region Methods & Events

        /// <summary>
        /// A download opens its URL; a job in error shows its errors; any other message with a
        /// screen opens it through the parent SdiForm's MenuHandler_Click, with the message's
        /// screen parameters and its tag behind the message's guid. Then OnItemNotify tells the
        /// owner, and an async job's entry is hidden.
        /// </summary>
        private void TaskPane_Click(object sender, SmartItemClickEventArgs e)
        {
            string c = "TaskPane_Click()";

            try
            {
                BaseTortaraMessage message;
                // Only tasks added by DisplayMessageNotifications are in the map; the group,
                // captions and already-hidden job entries return here.
                if (!_messages.TryGetValue(e.Item, out message))
                    return;

                // The checks run in this order, so a click does at most one thing: download first,
                // then error display, then screen launch.
                if (message.MessageActionTypeID == MessageActionType.Download)
                {
                    if (!string.IsNullOrEmpty(message.AsyncItemDownloadURL))
                        System.Diagnostics.Process.Start(message.AsyncItemDownloadURL);
                }
                else if (message.IsAsyncItemError)
                {
                    // For an error item, screenToLaunchTag holds the error text shown as the body,
                    // and AsyncItemDesc becomes the box title.
                    MessageBox.Show(this, message.screenToLaunchTag, message.AsyncItemDesc, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (!string.IsNullOrEmpty(message.screenToLaunchTag))
                {
                    // If the hosting form is not an SdiForm this cast throws InvalidCastException,
                    // which the handlers below show as an error.
                    SdiForm f = (SdiForm)ParentForm;

                    SdiFormMenuClickedEventArgs clickEvents = new SdiFormMenuClickedEventArgs()
                    {
                        ScreenParameters = message.ScreenToLaunchParameters ?? new string[0],
                        Item = new TortaraSmartItem()
                        { Key = e.Item.Key, Tag = message.MessageID.ToString() + ";" + message.screenToLaunchTag, AccessibleDescription = e.Item.Key, AccessibleName = message.MessageDescription }
                    };

                    f.MenuHandler_Click(sender, clickEvents);
                }

                // Any positive job id, whatever the action above, hides and unmaps the entry, so a
                // second click on it does nothing.
                if (message.AsyncJobID > 0)
                {
                    e.Item.Visible = false;
                    _messages.Remove(e.Item);
                    paneMessages.Refresh();
                    // The job id goes out with the event so the owner can report that job as
                    // notified.
                    OnItemNotify?.Invoke(this, new MessageItemNotifyEventArgs(messagingPaneItemType.AsyncJobID, message.AsyncJobID));
                }
                else
                {
                    OnItemNotify?.Invoke(this, new MessageItemNotifyEventArgs(messagingPaneItemType.Message, 0));
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                // An event handler has no caller to catch a rethrow, so the error is shown here
                // instead.
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, c, exc));
            }
        }

        private void paneMessages_Resize(object sender, EventArgs e)
        {
            string c = "paneMessages_Resize";
            try
            {
                // Each resize redraws the gradient at the pane's new size so the stretched image
                // keeps its proportions.
                RepaintBackground();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, c, exc));
            }
        }

        #endregion
    }
}

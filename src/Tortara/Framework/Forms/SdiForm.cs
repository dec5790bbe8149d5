/*
 * Hosts a program's screens in one main window, either as tabbed document windows of the dock
 * manager or as child forms inside ClientArea, showing one host and hiding the other on each call.
 * Screens are created by reflection from a full type name. Each document window is found again
 * through a key of the form type;title;instance;securityID, whose instance part stays empty until
 * a lock fills it in. Lock and unlock events raised through this form rewrite that key, the tab's
 * caption and icon, and the child's lock flags. Tool windows for favorites, links and messages are
 * built on request. The screen-opening and setup methods wrap failures in TortaraException and
 * rethrow them, while event handlers show them through Error.Show.
 */
using System;
using System.Reflection;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.ExceptionManagement.Forms;
using Tortara.Framework.Resource;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ButtonItems;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.StatusBar;
using Button = Xceed.SmartUI.Controls.ButtonItems.Button;
using System.Runtime.InteropServices;
using ActiproSoftware.DockableWindow;

namespace Tortara.Framework.Forms
{
    public partial class SdiForm : System.Windows.Forms.Form
    {
        public System.DateTime lastRefreshDateTime = new DateTime(1900, 1, 1);
        public bool IsLoadingNewForm = false;
        private string CLASS_NAME = "SdiForm";
        private System.Data.DataSet dataSet;
        private string server;
        private CodeTable codeTables;
        /// <summary>
        /// Supplies the toolbar bitmaps used for tool window, group and tab images. It is created
        /// in the constructor, so it exists before LoadDockableWindows reads it.
        /// </summary>
        protected Images images;
        public SmartStatusBar StatusBar;
        public SpringPanel Status;
        /// <summary>
        /// Holds the SdiChildForm screens opened by ShowForm. The lookups cast every control in
        /// here to SdiChildForm, so any other control type added to this panel makes them throw.
        /// </summary>
        public System.Windows.Forms.Panel ClientArea;
        /// <summary>
        /// Set twice by LoadDockableWindows: first from CreateToolWindow, then again by looking the
        /// window up by its key in dwManager.ToolWindows.
        /// </summary>
        public ActiproSoftware.DockableWindow.DWToolWindow twFavorites;
        /// <summary>
        /// Created by InitDockableControls only when still null, so a control assigned before
        /// LoadDockableWindows runs is reused as the tool window content.
        /// </summary>
        public Favorites favoritesWindowControl;
        public WebLinkSideBar web_links_sidebar;
        public ActiproSoftware.DockableWindow.DWToolWindow twWebLinks;
        public DWToolWindow twMessages;
        public MessagingPane messagingWindow;
        public Navigation nav;
        /// <summary>
        /// Hosts the document tabs, the tool windows and the workspace child. InitializeComponent
        /// makes imageList its ImageList, so images added through either reference land in the same
        /// list.
        /// </summary>
        public DWManager dwManager;
        /// <summary>
        /// fav, web and mess are read back from the tool windows' Child after docking, and are the
        /// objects whose group header images LoadDockableWindows sets.
        /// </summary>
        public Favorites fav;
        public WebLinkSideBar web;
        public MessagingPane mess;
        string layoutFileName;
        /// <summary>
        /// Image order matters. LoadDockableWindows adds the application icon at index 0 and the
        /// lock icon at index 1, and the unlock and lock listeners use those indexes as tab images.
        /// </summary>
        protected ImageList imageList;
        /// <summary>
        /// Provides favorites, web links and the menu items that SetHelp reads help URLs from.
        /// LoadDockableWindows skips filling the panes when this is null, but SetHelp needs it
        /// whenever a document has a nonzero security ID.
        /// </summary>
        public Tortara.Framework.Common.Forms.App appObject;

        #region Delegates

        /// <summary>
        /// Handler types for the three lock events. The user and system lock handlers take the same
        /// LockDocEventArgs, which lets SystemLockListener pass its arguments on to the user lock
        /// event unchanged.
        /// </summary>
        public delegate void UnlockDocHandler(object sender, UnlockDocEventArgs e);

        public delegate void UserLockDocHandler(object sender, LockDocEventArgs e);

        public delegate void SystemLockDocHandler(object sender, LockDocEventArgs e);
        #endregion
        /// <summary>
        /// Raised by dwManager_ActiveDocumentChanged after the navigation state is updated and
        /// before the new child refreshes. It is also raised when no document is active.
        /// </summary>
        public event EventHandler ActiveDocChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void OnActiveDocChanged()
        {
            if (ActiveDocChanged != null)
                this.ActiveDocChanged(this, EventArgs.Empty);
        }

        #region Event Handlers
        /// <summary>
        /// UnlockListener is subscribed in the constructor, so it runs before any handler added
        /// later.
        /// </summary>
        public event UnlockDocHandler UnlockDoc;

        public void OnUnlockDoc(object sender, UnlockDocEventArgs e)
        {
            if (UnlockDoc != null)
                this.UnlockDoc(sender, e);
        }

        /// <summary>
        /// Raised directly through OnUserLockDoc or from SystemLockListener. UserLockListener is
        /// subscribed in the constructor and runs before any handler added later.
        /// </summary>
        public event UserLockDocHandler UserLockDoc;

        public void OnUserLockDoc(object sender, LockDocEventArgs e)
        {
            if (UserLockDoc != null)
                this.UserLockDoc(sender, e);
        }

        /// <summary>
        /// SystemLockListener is subscribed in the constructor and runs before any handler added
        /// later.
        /// </summary>
        public event SystemLockDocHandler SystemLockDoc;

        /// <summary>
        /// Virtual, so a derived form may add steps around raising the event or leave it unraised.
        /// </summary>
        public virtual void OnSystemLockDoc(object sender, LockDocEventArgs e)
        {
            if (SystemLockDoc != null)
                this.SystemLockDoc(sender, e);
        }
        #endregion

        [DllImport("user32.dll", EntryPoint = "DestroyWindow")]
        static extern bool DestroyWindow(IntPtr hWnd);
        /// <summary>
        /// InitializeComponent must run first because it creates dwManager, ClientArea, imageList
        /// and the status bar used by the rest of the class. The three listeners are virtual, so a
        /// derived form that overrides them changes what these subscriptions run without
        /// subscribing again.
        /// </summary>
        public SdiForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            dataSet = new DataSet();
            images = new Images();

            SetNavigationButtonState();

            //Add Events for System Locking
            UserLockDoc += new UserLockDocHandler(UserLockListener);
            UnlockDoc += new UnlockDocHandler(UnlockListener);
            SystemLockDoc += new SystemLockDocHandler(SystemLockListener);
        }

        #region Event Handlers

        /// <summary>
        /// Hides and disposes the dock manager before Close starts the FormClosing and FormClosed
        /// handlers. As a menu click handler, it shows errors instead of rethrowing them.
        /// </summary>
        private void menuExit_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            string errorMethodName = "menuExit_Click()";
            try
            {
                this.dwManager.Visible = false;
                this.dwManager.Dispose();
                this.Close();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
        }

        /// <summary>
        /// Handles clicks on the menu items built by UpdateNavigationMenu, whose Key holds the
        /// document key copied from the child's Tag. The cast requires the sender to be a MenuBar
        /// MenuItem. Any other sender throws, and the error is shown.
        /// </summary>
        private void ToolMenuClickEvent(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            string errorMethodName = "ToolMenuClickEvent()";
            try
            {
                string strMenuItemText;
                strMenuItemText = ((Xceed.SmartUI.Controls.MenuBar.MenuItem)sender).Key;
                int unionidx = strMenuItemText.LastIndexOf(";");
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
        }

        #endregion

        /// <summary>
        /// Wraps the base resize handling so that an exception from a Resize handler is shown
        /// through Error.Show instead of leaving the resize.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            string errorMethodName = "OnResize()";
            try
            {
                base.OnResize(e);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
        }

        #region Properties

        public string Server
        {
            get
            {
                return this.server;
            }
            set
            {
                this.server = value;
            }

        }
        #endregion

        #region ShowDoc methods
        /// <summary>
        /// Opens the screen unlocked by passing false for both isUnlockable and isLocked.
        /// </summary>
        public SdiChildDoc ShowDoc(string typeName, string docTitle, string instanceKey, string securityID, bool isLockableForm, params string[] arguments)
        {
            string errorMethodName = "ShowDoc(string, string, string, bool, string[])";
            try
            {
                return ShowDoc(typeName, docTitle, instanceKey, securityID, isLockableForm, false, false, arguments);
            }
            catch (TortaraException ex)
            {
                // A TortaraException gets this method's frame pushed onto its call stack and goes
                // on up. Any other exception is wrapped with the class and method name.
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Reuses an open tab that matches the key, or creates the screen, gives it a tab and shows
        /// it. A reused screen gets RefreshScreen and a new one gets Display, so a screen sees
        /// different entry points on its first and later opens. Example: typeName
        /// Sales.Screens.OrderDoc, title Orders, instance 17, security 42. A tab keyed
        /// Sales.Screens.OrderDoc;Orders;17;42 is tried first, then one keyed
        /// Sales.Screens.OrderDoc;Orders;;42.
        /// </summary>
        public SdiChildDoc ShowDoc(string typeName, string docTitle, string instanceKey, string securityID, bool isLockableForm, bool isUnlockable, bool isLocked, params string[] arguments)
        {
            string errorMethodName = "ShowDoc(string, string, string, bool, bool, bool, string[])";
            try
            {
                // Switches to document mode: the dock manager is shown and the ClientArea used by
                // ShowForm is hidden.
                dwManager.Visible = true;
                ClientArea.Visible = false;
                // Clears IsActive on the previously active child before another one is marked,
                // which keeps at most one child active.
                HideActiveDoc();
                SdiChildDoc objChildDoc;
                string strDocKey;
                // A null instanceKey concatenates as an empty segment, so the key then already
                // equals the fallback form with an empty instance. A semicolon inside docTitle
                // adds a segment and shifts the parts that IsDocLoaded and the lock listeners read
                // by position.
                strDocKey = typeName + ";" + docTitle + ";" + instanceKey + ";" + securityID;

                // When the exact key is not found, IsDocLoaded rewrites strDocKey to the
                // empty-instance form. GetDoc below therefore looks up whichever key matched.
                if (IsDocLoaded(ref strDocKey) == true)
                {
                    DWDocumentWindow objDocumentWindow;
                    objDocumentWindow = GetDoc(strDocKey);
                    // The cast requires the tab's child to be an SdiChildDoc, which CreateDoc
                    // guarantees for tabs created here.
                    objChildDoc = (SdiChildDoc)objDocumentWindow.Child;
                    objDocumentWindow.Activate();
                    objChildDoc.IsActive = true;
                    // refresh the already displayed screen
                    if (arguments != null)
                    {
                        // A reused screen gets RefreshScreen, with or without the new arguments,
                        // rather than Display.
                        objChildDoc.RefreshScreen(arguments);
                    }
                    else
                    {
                        objChildDoc.RefreshScreen();
                    }
                }
                else
                {

                    // New tabs are keyed with an empty instance segment even when instanceKey was
                    // given. UserLockListener fills the segment in when the document is locked,
                    // and UnlockListener empties it again.
                    strDocKey = typeName + ";" + docTitle + ";;" + securityID;
                    objChildDoc = CreateDoc(typeName, isLockableForm, isUnlockable, isLocked);

                    // Name and Tag are read back later. UpdateNavigationMenu copies Tag into the
                    // menu item keys and texts.
                    objChildDoc.Name = typeName;
                    objChildDoc.Tag = strDocKey;
                    // The document window is registered under strDocKey and activated before
                    // SecurityObjectID, help and Display are set up.
                    dwManager.CreateDocumentWindow(strDocKey, docTitle, 0, objChildDoc).Activate();
                    // Convert.ToInt32 turns a null securityID into 0, which makes SetHelp skip
                    // help. A non-numeric value throws FormatException after the tab has already
                    // been created.
                    objChildDoc.SecurityObjectID = Convert.ToInt32(securityID);
                    SetHelp(objChildDoc, objChildDoc.SecurityObjectID, docTitle);
                    if (arguments != null)
                    {
                        objChildDoc.Display(arguments);
                    }
                    else
                    {
                        // With no arguments, Display still receives a one-element array holding
                        // null rather than a null array.
                        objChildDoc.Display(new string[1]);
                    }
                }
                // Only a null instanceKey marks the screen as single-instance. An empty string
                // does not.
                if (instanceKey == null)
                {
                    objChildDoc.IsSingleInstance = true;
                }
                else
                {
                    objChildDoc.IsSingleInstance = false;
                }
                // Navigation state is rebuilt after every open, whether the tab was reused or new.
                UpdateNavigationMenu();

                return objChildDoc;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Same as the string[] overload but for object arguments. Overload resolution picks this
        /// one when any argument is not a string.
        /// </summary>
        public SdiChildDoc ShowDoc(string typeName, string docTitle, string instanceKey, string securityID, bool isLockableForm, params object[] arguments)
        {
            string errorMethodName = "ShowDoc(string, string, string, bool, object[])";
            try
            {
                return ShowDoc(typeName, docTitle, instanceKey, securityID, isLockableForm, false, false, arguments);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Follows the steps of the string[] version, except that the key is not rebuilt before
        /// CreateDoc. It already holds the empty-instance form, because IsDocLoaded rewrote it when
        /// no exact match existed.
        /// </summary>
        public SdiChildDoc ShowDoc(string typeName, string docTitle, string instanceKey, string securityID, bool isLockableForm, bool isUnlockable, bool isLocked, params object[] arguments)
        {
            string errorMethodName = "ShowDoc(string, string, string, bool, bool, bool, object[])";
            try
            {
                dwManager.Visible = true;
                ClientArea.Visible = false;
                HideActiveDoc();
                SdiChildDoc objChildDoc;
                string strDocKey;

                strDocKey = typeName + ";" + docTitle + ";" + instanceKey + ";" + securityID;

                if (IsDocLoaded(ref strDocKey) == true)
                {
                    DWDocumentWindow objDocumentWindow;
                    objDocumentWindow = GetDoc(strDocKey);
                    objChildDoc = (SdiChildDoc)objDocumentWindow.Child;
                    objDocumentWindow.Activate();
                    objChildDoc.IsActive = true;

                    // refresh the already displayed screen
                    if (arguments != null)
                    {
                        objChildDoc.RefreshScreen(arguments);
                    }
                    else
                    {
                        objChildDoc.RefreshScreen();
                    }
                }
                else
                {
                    objChildDoc = CreateDoc(typeName, isLockableForm, isUnlockable, isLocked);
                    objChildDoc.Name = typeName;
                    objChildDoc.Tag = strDocKey;
                    dwManager.CreateDocumentWindow(strDocKey, docTitle, 0, objChildDoc).Activate();
                    objChildDoc.SecurityObjectID = Convert.ToInt32(securityID);
                    SetHelp(objChildDoc, objChildDoc.SecurityObjectID, docTitle);
                    if (arguments != null)
                    {
                        objChildDoc.Display(arguments);
                    }
                    else
                    {
                        // With no arguments, Display receives a one-element object array holding
                        // null.
                        objChildDoc.Display(new object[1]);
                    }
                }
                if (instanceKey == null)
                {
                    objChildDoc.IsSingleInstance = true;
                }
                else
                {
                    objChildDoc.IsSingleInstance = false;
                }
                UpdateNavigationMenu();

                return objChildDoc;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Opens a screen the way ShowDoc does but through SearchDisplay, whose first argument says
        /// whether the tab already existed. Unlike ShowDoc, it does not call SetHelp. On reuse it
        /// passes the arguments as given, including null.
        /// </summary>
        public SdiChildDoc ShowSearchDoc(string typeName, string docTitle, string instanceKey, string securityID, bool isLockableForm, bool isUnlockable, bool isLocked, params object[] arguments)
        {
            string errorMethodName = "ShowSearchDoc(string, string, string, bool, bool, bool, object[])";
            try
            {
                dwManager.Visible = true;
                ClientArea.Visible = false;
                HideActiveDoc();
                SdiChildDoc objChildDoc;
                string strDocKey;

                strDocKey = typeName + ";" + docTitle + ";" + instanceKey + ";" + securityID;

                if (IsDocLoaded(ref strDocKey) == true)
                {
                    DWDocumentWindow objDocumentWindow;
                    objDocumentWindow = GetDoc(strDocKey);
                    objChildDoc = (SdiChildDoc)objDocumentWindow.Child;
                    objDocumentWindow.Activate();
                    objChildDoc.IsActive = true;
                    // true tells the screen it was already open. arguments may be null here.
                    objChildDoc.SearchDisplay(true, arguments);
                }
                else
                {
                    objChildDoc = CreateDoc(typeName, isLockableForm, isUnlockable, isLocked);
                    objChildDoc.Name = typeName;
                    objChildDoc.Tag = strDocKey;
                    dwManager.CreateDocumentWindow(strDocKey, docTitle, 0, objChildDoc).Activate();
                    objChildDoc.SecurityObjectID = Convert.ToInt32(securityID);
                    if (arguments != null)
                    {
                        objChildDoc.SearchDisplay(false, arguments);
                    }
                    else
                    {
                        // false marks a new screen. A missing argument list becomes a one-element
                        // array holding null.
                        objChildDoc.SearchDisplay(false, new object[1]);
                    }
                }
                if (instanceKey == null)
                {
                    objChildDoc.IsSingleInstance = true;
                }
                else
                {
                    objChildDoc.IsSingleInstance = false;
                }
                UpdateNavigationMenu();

                return objChildDoc;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Forwards with the control box shown, passing true for DisplayControlBox.
        /// </summary>
        public DialogResult ShowDialogDoc(string typeName, string docTitle, int securityID, bool displayActionButtons, int formWidth, int formHeight, params string[] arguments)
        {
            string errorMethodName = "ShowDialogDoc";

            try
            {
                return ShowDialogDoc(typeName, docTitle, securityID, displayActionButtons, formWidth, formHeight, true, arguments);

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Shows the screen through a new PopupDialog, with this form passed as owner, and returns
        /// the result of its Display. The popup is disposed here, so the returned DialogResult is
        /// all the caller keeps.
        /// </summary>
        public DialogResult ShowDialogDoc(string typeName, string docTitle, int securityID, bool displayActionButtons, int formWidth, int formHeight, bool DisplayControlBox, params string[] arguments)
        {
            string errorMethodName = "ShowDialogDoc";
            DialogResult resultDialog = DialogResult.None;

            try
            {
                PopupDialog popup = new PopupDialog();
                resultDialog = popup.Display(typeName, docTitle, this, securityID, displayActionButtons, formWidth, formHeight, DisplayControlBox, arguments);
                popup.Dispose();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }

            return resultDialog;

        }

        public DialogResult ShowDialogDoc(string typeName, string docTitle, int securityID, bool displayActionButtons, int formWidth, int formHeight, bool displayControlBox, params object[] arguments)
        {
            string errorMethodName = "ShowDialogDoc";
            DialogResult resultDialog = DialogResult.None;

            try
            {
                PopupDialog popup = new PopupDialog();
                resultDialog = popup.Display(typeName, docTitle, this, securityID, displayActionButtons, formWidth, formHeight, displayControlBox, arguments);
                popup.Dispose();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }

            return resultDialog;

        }

        /// <summary>
        /// Uses the PopupDialog.Display overload that takes no control box flag, which leaves that
        /// setting to PopupDialog.
        /// </summary>
        public DialogResult ShowDialogDoc(string typeName, string docTitle, int securityID, bool displayActionButtons, int formWidth, int formHeight, params object[] arguments)
        {
            string errorMethodName = "ShowDialogDoc";
            DialogResult resultDialog = DialogResult.None;

            try
            {
                PopupDialog popup = new PopupDialog();
                resultDialog = popup.Display(typeName, docTitle, this, securityID, displayActionButtons, formWidth, formHeight, arguments);
                popup.Dispose();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }

            return resultDialog;

        }

        /// <summary>
        /// Unlike ShowDialogDoc, this does not dispose the OwnedForm. The form is returned, and the
        /// caller owns it from then on.
        /// </summary>
        public OwnedForm ShowOwnedFormDoc(string typeName, string docTitle, int securityID, bool displayActionButtons, int formWidth, int formHeight, params object[] arguments)
        {
            string errorMethodName = "ShowDialogDoc";
            OwnedForm multiple = null;

            try
            {
                multiple = new OwnedForm();
                multiple.Display(typeName, docTitle, this, securityID, displayActionButtons, formWidth, formHeight, arguments);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }

            return multiple;

        }

        /// <summary>
        /// Forwards with isUnlockable and isLocked both false.
        /// </summary>
        public void ShowWSDoc(string typeName, string docTitle, string instanceKey, bool isLockableForm, params string[] arguments)
        {
            string errorMethodName = "ShowWSDoc(string, string, string, bool, string[])";
            try
            {
                ShowWSDoc(typeName, docTitle, instanceKey, isLockableForm, false, false, arguments);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Places the screen as the dock manager's workspace child instead of a tab. Each call
        /// creates a new screen: no key lookup is done and the navigation state is not updated.
        /// </summary>
        public void ShowWSDoc(string typeName, string docTitle, string instanceKey, bool isLockableForm, bool isUnlockable, bool isLocked, params string[] arguments)
        {
            string errorMethodName = "ShowWSDoc(string, string, string, string[])";
            try
            {
                dwManager.Visible = true;
                ClientArea.Visible = false;
                HideActiveDoc();
                SdiChildDoc objChildDoc = CreateDoc(typeName, isLockableForm, isUnlockable, isLocked);
                objChildDoc.Name = typeName;
                // This Tag has three parts and no security ID, unlike the keys of document tabs.
                objChildDoc.Tag = typeName + ";" + docTitle + ";" + instanceKey;
                // The screen is handed to the manager as WorkspaceChild rather than through
                // CreateDocumentWindow.
                dwManager.WorkspaceChild = objChildDoc;
                if (arguments != null)
                {
                    objChildDoc.Display(arguments);
                }
                else
                {
                    // With no arguments, Display receives a one-element array holding null.
                    objChildDoc.Display(new string[1]);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        public void ShowWSDoc(string typeName, string docTitle, string instanceKey, bool isLockableForm, bool isUnlockable, bool isLocked, params object[] arguments)
        {
            string errorMethodName = "ShowWSDoc(string, string, string, string[])";
            try
            {
                dwManager.Visible = true;
                ClientArea.Visible = false;
                HideActiveDoc();
                SdiChildDoc objChildDoc = CreateDoc(typeName, isLockableForm, isUnlockable, isLocked);
                objChildDoc.Name = typeName;
                objChildDoc.Tag = typeName + ";" + docTitle + ";" + instanceKey;
                dwManager.WorkspaceChild = objChildDoc;
                if (arguments != null)
                {
                    objChildDoc.Display(arguments);
                }
                else
                {
                    // The cast selects Display's string[] overload and passes null itself, whereas
                    // the string[] version of this method passes a one-element array.
                    objChildDoc.Display((string[])null);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }
        #endregion

        /// <summary>
        /// typeName is the full type name. It is looked up in this assembly, which holds the
        /// screens of every namespace; otherwise the part before its last dot is used as the
        /// assembly name. For example, "Sales.Screens.OrderDoc" loads assembly "Sales.Screens". A
        /// name with no dot makes Substring throw. An unknown type makes GetType return null, and
        /// CreateInstance then throws. A type not derived from SdiChildDoc fails the cast. All of
        /// these are wrapped. The type needs a public parameterless constructor.
        /// </summary>
        private SdiChildDoc CreateDoc(string typeName, bool isLockableForm, bool isUnlockable, bool isLocked)
        {
            string errorMethodName = "CreateDoc()";
            try
            {
                int unionidx = typeName.LastIndexOf(".");
                SdiChildDoc objTempChild;
                Assembly pAssembly;
                Type pType;
                pAssembly = null;
                pType = null;
                pType = Assembly.GetExecutingAssembly().GetType(typeName) ?? System.Reflection.Assembly.Load(typeName.Substring(0, unionidx)).GetType(typeName);
                objTempChild = (SdiChildDoc)Activator.CreateInstance(pType);
                // The lock flags are set on the new instance before LoadTextBoxArray runs, so that
                // call already sees them.
                objTempChild.IsLockableForm = isLockableForm;
                objTempChild.IsUnlockable = isUnlockable;
                objTempChild.IsLocked = isLocked;
                objTempChild.LoadTextBoxArray();
                return objTempChild;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Checks for an exact key match only. UnlockListener uses it after building the
        /// empty-instance key itself.
        /// </summary>
        private bool IsDocLoaded(string key)
        {
            string errorMethodName = "IsDocLoaded()";
            try
            {
                bool isLoaded = false;
                foreach (DWDocumentWindow objTemp in dwManager.Documents)
                {
                    if (objTemp.Key == key)
                    {
                        isLoaded = true;
                        break;
                    }
                }
                return isLoaded;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Tries the exact key first, then the key with an empty instance segment. When the exact
        /// key is missing, key is replaced by the fallback form whether or not that form matched,
        /// and this is how new tabs from the ShowDoc methods get their key. The key must split into
        /// at least four parts, which the ShowDoc keys do.
        /// </summary>
        private bool IsDocLoaded(ref string key)
        {
            string errorMethodName = "IsDocLoaded()";
            try
            {
                bool isLoaded = false;
                foreach (DWDocumentWindow objTemp in dwManager.Documents)
                {
                    if (objTemp.Key == key)
                    {
                        isLoaded = true;
                        break;
                    }
                }
                if (isLoaded == false)
                {
                    string[] strparams;
                    string strSearchKey;
                    strparams = key.Split(';');
                    // Sales.Screens.OrderDoc;Orders;17;42 gives Sales.Screens.OrderDoc;Orders;;42.
                    strSearchKey = strparams[0] + ";" + strparams[1] + ";;" + strparams[3];
                    foreach (DWDocumentWindow objTemp in dwManager.Documents)
                    {
                        if (objTemp.Key == key || objTemp.Key == strSearchKey)
                        {
                            isLoaded = true;
                            break;
                        }
                    }
                    key = strSearchKey;
                }
                return isLoaded;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Returns the first window whose key matches, or null if none does. The ShowDoc methods
        /// call it only after IsDocLoaded has reported a match.
        /// </summary>
        private DWDocumentWindow GetDoc(string key)
        {
            string errorMethodName = "GetDoc()";
            try
            {
                DWDocumentWindow objDocument = null;

                foreach (DWDocumentWindow objTemp in dwManager.Documents)
                {
                    if (objTemp.Key == key)
                    {
                        objDocument = objTemp;
                        break;
                    }
                }

                return objDocument;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Stops at the first active child and relies on at most one being active. The ShowDoc
        /// methods and dwManager_ActiveDocumentChanged call it before marking a new child. Every
        /// tab's child must be an SdiChildDoc, or the cast throws.
        /// </summary>
        private void HideActiveDoc()
        {
            string errorMethodName = "HideActiveDoc()";
            try
            {
                foreach (DWDocumentWindow objTemp in dwManager.Documents)
                {
                    SdiChildDoc objChild;
                    objChild = (SdiChildDoc)objTemp.Child;
                    if (objChild.IsActive == true)
                    {
                        objChild.IsActive = false;
                        break;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        #region For Forms (No Preview, No Closure Option, etc.)
        /// <summary>
        /// Switches to form mode, the reverse of ShowDoc. Forms are matched by Name, which is set
        /// to typeName, so ClientArea holds at most one form of each type. An already loaded form
        /// is only marked active: the arguments are then ignored and Display is not called again.
        /// </summary>
        public void ShowForm(string typeName, params string[] arguments)
        {
            string errorMethodName = "ShowForm(string, string[])";
            SdiChildForm objChildForm;
            try
            {
                dwManager.Visible = false;
                ClientArea.Visible = true;
                HideActiveForm();

                if (IsFormLoaded(typeName) == true)
                {
                    objChildForm = GetForm(typeName);
                    objChildForm.IsActive = true;
                }
                else
                {
                    objChildForm = CreateForm(typeName);

                    objChildForm.Name = typeName;
                    ClientArea.Controls.Add(objChildForm);
                    if (arguments != null)
                    {
                        objChildForm.Display(arguments);
                    }
                    else
                    {
                        objChildForm.Display();
                    }
                }
                UpdateNavigationMenu();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Scans ClientArea by Name. Every control there is cast, so ClientArea must hold only
        /// SdiChildForm controls.
        /// </summary>
        private bool IsFormLoaded(string typeName)
        {
            string errorMethodName = "IsFormLoaded()";
            try
            {
                bool isLoaded = false;
                foreach (object objForm in ClientArea.Controls)
                {
                    if (((SdiChildForm)(System.Windows.Forms.Control)objForm).Name == typeName)
                    {
                        isLoaded = true;
                        break;
                    }
                }
                return isLoaded;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Returns null when no form has that Name. ShowForm calls it only after IsFormLoaded found
        /// one.
        /// </summary>
        private SdiChildForm GetForm(string typeName)
        {
            string errorMethodName = "GetForm()";
            try
            {
                SdiChildForm objForm = null;

                foreach (object objTemp in ClientArea.Controls)
                {
                    SdiChildForm objChildForm = (SdiChildForm)(System.Windows.Forms.Control)objTemp;
                    if (objChildForm.Name == typeName)
                    {
                        objForm = objChildForm;
                        break;
                    }
                }

                return objForm;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Unlike CreateDoc, this always loads the assembly named by the part of typeName before
        /// its last dot and never tries the executing assembly first. A name with no dot makes
        /// Substring throw. An unknown type leaves pType null, and CreateInstance then throws. Both
        /// are wrapped.
        /// </summary>
        private SdiChildForm CreateForm(string typeName)
        {
            string errorMethodName = "CreateForm()";
            try
            {
                int unionidx = typeName.LastIndexOf(".");
                SdiChildForm objNewForm;
                Assembly pAssembly;
                Type pType;
                pAssembly = null;
                pType = null;

                pAssembly = System.Reflection.Assembly.Load(typeName.Substring(0, unionidx));
                pType = pAssembly.GetType(typeName);
                objNewForm = (SdiChildForm)Activator.CreateInstance(pType);

                return objNewForm;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Clears IsActive on the first active form it finds and stops there.
        /// </summary>
        private void HideActiveForm()
        {
            string errorMethodName = "HideActiveForm()";
            try
            {
                foreach (object objTemp in ClientArea.Controls)
                {
                    SdiChildForm objChild;
                    objChild = (SdiChildForm)(System.Windows.Forms.Control)objTemp;
                    if (objChild.IsActive == true)
                    {
                        objChild.IsActive = false;
                        break;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }
        #endregion

        /// <summary>
        /// Walks the document tabs in collection order. isHistory turns true at the active child,
        /// so among children with ShowInHistory set, those after the active one take the first
        /// branch and those before it take the second. Each branch builds a menu item keyed by the
        /// child's Tag, with ToolMenuClickEvent as its click handler.
        /// </summary>
        private void UpdateNavigationMenu()
        {
            string errorMethodName = "UpdateNavigationMenu()";
            try
            {
                bool isHistory = false;

                foreach (DWDocumentWindow objDocument in dwManager.Documents)
                {
                    SdiChildDoc objChild;
                    // Every tab's child must be an SdiChildDoc, or the cast throws.
                    objChild = (SdiChildDoc)objDocument.Child;

                    int unionidx = 0;
                    if (objChild.IsActive == true)
                    {
                        isHistory = true;
                    }
                    else if (objChild.ShowInHistory == true)
                    {
                        if (isHistory == true)
                        {
                            Xceed.SmartUI.Controls.MenuBar.MenuItem insertedItem;
                            insertedItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem();

                            insertedItem.Key = objChild.Tag.ToString();
                            unionidx = insertedItem.Key.LastIndexOf(";");
                            // Text is everything after the last semicolon. A Tag of
                            // Sales.Screens.OrderDoc;Orders;;42 gives 42, the security ID part. A
                            // Tag with no semicolon makes LastIndexOf return -1, and the whole Tag
                            // is used.
                            insertedItem.Text = insertedItem.Key.Substring(unionidx + 1, insertedItem.Key.Length - unionidx - 1);
                            insertedItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.ToolMenuClickEvent);
                        }
                        else
                        {
                            Xceed.SmartUI.Controls.MenuBar.MenuItem insertedItem;
                            insertedItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem();

                            insertedItem.Key = objChild.Tag.ToString();
                            unionidx = insertedItem.Key.LastIndexOf(";");
                            insertedItem.Text = insertedItem.Key.Substring(unionidx + 1, insertedItem.Key.Length - unionidx - 1);

                            insertedItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.ToolMenuClickEvent);
                        }
                    }
                }
                SetNavigationButtonState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        private void SetNavigationButtonState()
        {
        }

        private void ClientArea_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        #region Search

        public virtual void MenuHandler_Click(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region For Web Browser

        /// <summary>
        /// Creates each tool window control only when its field is null, so repeated calls keep the
        /// existing instances.
        /// </summary>
        private void InitDockableControls()
        {
            string errorMethodName = "InitDockableControls()";
            try
            {
                if (this.favoritesWindowControl == null)
                    this.favoritesWindowControl = new Favorites();
                if (this.web_links_sidebar == null)
                    this.web_links_sidebar = new WebLinkSideBar();
                if (this.messagingWindow == null)
                    this.messagingWindow = new MessagingPane();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Same as the parameterless overload but passes the top and bottom colors to each new
        /// control. A control that already exists keeps its colors.
        /// </summary>
        private void InitDockableControls(Color _bgTop, Color _bgBottom)
        {
            string errorMethodName = "InitDockableControls()";
            try
            {
                if (this.favoritesWindowControl == null)
                    this.favoritesWindowControl = new Favorites(_bgTop, _bgBottom);
                if (this.web_links_sidebar == null)
                    this.web_links_sidebar = new WebLinkSideBar(_bgTop, _bgBottom);
                if (this.messagingWindow == null)
                    this.messagingWindow = new MessagingPane(_bgTop, _bgBottom);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }


        /// <summary>
        /// Builds the three tool windows, fills the shared image list, docks Favorites on the left
        /// and attaches the other two to it. It then fills favorites and links from appObject when
        /// appObject is set. The three windows are created either way.
        /// </summary>
        public virtual void LoadDockableWindows()
        {
            string errorMethodName = "LoadDockableWindows()";
            try
            {
                InitDockableControls();

                // The keys Favorites, WebLinks and Messages are used again below to look the
                // windows up in dwManager.ToolWindows, so they must match.
                twFavorites = dwManager.CreateToolWindow("Favorites", "Favorites", (object)0, favoritesWindowControl);
                twWebLinks = dwManager.CreateToolWindow("WebLinks", "Links", (object)0, web_links_sidebar);
                twMessages = dwManager.CreateToolWindow("Messages", "Messages", (object)0, messagingWindow);

                this.twFavorites.TitleBarText = "Favorites";
                this.layoutFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "SampleUILayout");
                // Replaces the path assigned just above. The stored value is
                // ClientSettings.FrameworkLayoutFile under the startup folder.
                this.layoutFileName = System.Windows.Forms.Application.StartupPath + "\\" + ClientSettings.FrameworkLayoutFile;

                Icon I1 = null;
                I1 = ClientSettings.OEMApplicationIcon;
                // Added first so it lands at index 0, the unlocked tab image used by
                // UnlockListener. The image list starts empty in InitializeComponent, and any
                // image added before this line would shift the indexes both lock listeners use.
                this.dwManager.ImageList.Images.Add(I1.ToBitmap());

                I1 = Tortara.Framework.Resource.ResourceManagement.GetIcon("_lock");
                // Index 1, the locked tab image used by UserLockListener. White is treated as the
                // transparent color of this bitmap.
                this.dwManager.ImageList.Images.Add(I1.ToBitmap(), System.Drawing.Color.White);

                this.dwManager.ImageList.Images.Add(images.GetImage(Toolbar16.globehelp));

                this.dwManager.ImageList.Images.Add(images.GetImage(Toolbar16.faq));

                this.dwManager.AutoHideHideSteps = 20;
                this.dwManager.AutoHideShowSteps = 20;

                this.dwManager.HideAllAutoHideToolWindows(true);

                // The windows are read back by key after HideAllAutoHideToolWindows, and these
                // references are the ones that get docked and attached.
                twFavorites = dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("Favorites")];
                twWebLinks = dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("WebLinks")];
                twMessages = dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("Messages")];
                // Favorites is docked on the left at 224 by 521 pixels. WebLinks and Messages are
                // attached to it instead of being docked separately.
                twFavorites.DockTo(dwManager, DockStyle.Left, new Size(224, 521));
                twWebLinks.Attach(twFavorites);
                twMessages.Attach(twFavorites);

                // Without appObject, the favorites and links panes stay unfilled.
                if (this.appObject != null)
                {
                    favoritesWindowControl.RefreshFavorites(this.appObject.FavoriteMenuCollection);
                    web_links_sidebar.RefreshWebLinks(this.appObject.WebLinks);
                }
                // These are the Child controls of the windows found by key, and their group
                // headers get images below.
                fav = (Favorites)dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("Favorites")].Child;
                web = (WebLinkSideBar)dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("WebLinks")].Child;
                mess = (MessagingPane)dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("Messages")].Child;

                this.twFavorites.Image = images.GetImage(Toolbar16.faq);
                // Only this overload gives twMessages an image, the Message icon.
                this.twMessages.Image = Tortara.Framework.Resource.ResourceManagement.GetIcon("Message").ToBitmap();

                this.fav.grpFavorites.Image = images.GetImage(Toolbar24.faq);
                this.mess.grpMessages.Image = images.GetImage(Toolbar24.Message);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }

        /// <summary>
        /// Same steps as the parameterless overload, with the colors passed to new tool window
        /// controls. Here twMessages gets no image, and the messages group header gets the Message
        /// icon instead of a Toolbar24 image.
        /// </summary>
        public virtual void LoadDockableWindows(Color _backColorTop, Color _backColorBottom)
        {
            string errorMethodName = "LoadDockableWindows()";
            try
            {
                InitDockableControls(_backColorTop, _backColorBottom);
                twFavorites = dwManager.CreateToolWindow("Favorites", "Favorites", 0, favoritesWindowControl);
                twWebLinks = dwManager.CreateToolWindow("WebLinks", "Links", 0, web_links_sidebar);
                twMessages = dwManager.CreateToolWindow("Messages", "Messages", 0, messagingWindow);
                this.twFavorites.TitleBarText = "Favorites";
                this.layoutFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "SampleUILayout");
                this.layoutFileName = System.Windows.Forms.Application.StartupPath + "\\" + ClientSettings.FrameworkLayoutFile;
                Icon I1 = null;
                I1 = ClientSettings.OEMApplicationIcon;
                this.dwManager.ImageList.Images.Add(I1.ToBitmap());
                I1 = Tortara.Framework.Resource.ResourceManagement.GetIcon("_lock");
                this.dwManager.ImageList.Images.Add(I1.ToBitmap(), System.Drawing.Color.White);
                this.dwManager.ImageList.Images.Add(images.GetImage(Toolbar16.globehelp));
                this.dwManager.ImageList.Images.Add(images.GetImage(Toolbar16.faq));

                this.dwManager.AutoHideHideSteps = 20;
                this.dwManager.AutoHideShowSteps = 20;

                this.dwManager.HideAllAutoHideToolWindows(true);
                twFavorites = dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("Favorites")];
                twWebLinks = dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("WebLinks")];
                twMessages = dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("Messages")];
                twFavorites.DockTo(dwManager, DockStyle.Left, new Size(224, 521));
                twWebLinks.Attach(twFavorites);
                twMessages.Attach(twFavorites);
                if (this.appObject != null)
                {
                    favoritesWindowControl.RefreshFavorites(this.appObject.FavoriteMenuCollection);
                    web_links_sidebar.RefreshWebLinks(this.appObject.WebLinks);
                }
                fav = (Favorites)dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("Favorites")].Child;
                web = (WebLinkSideBar)dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("WebLinks")].Child;
                mess = (MessagingPane)dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("Messages")].Child;

                this.twFavorites.Image = images.GetImage(Toolbar16.faq);

                this.fav.grpFavorites.Image = images.GetImage(Toolbar24.faq);
                this.mess.grpMessages.Image = Tortara.Framework.Resource.ResourceManagement.GetIcon("Message").ToBitmap();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }
        #endregion

        /// <summary>
        /// AcceptButton is cleared on every change, so no button left from the previous document
        /// stays bound to the Enter key.
        /// </summary>
        protected void dwManager_ActiveDocumentChanged(object sender, EventArgs e)
        {
            string errorMethodName = "dwManager_ActiveDocumentChanged()";
            try
            {
                this.AcceptButton = null;
                // The old active flag is cleared and the new child is marked. Navigation is
                // updated and ActiveDocChanged is raised before the child's RefreshScreen, so
                // subscribers run before the screen reloads.
                if (dwManager.ActiveDocument != null)
                {
                    HideActiveDoc();

                    SdiChildDoc objChild;
                    string[] strDocKey;
                    objChild = (SdiChildDoc)dwManager.ActiveDocument.Child;
                    objChild.IsActive = true;
                    if (dwManager.ActiveDocument.Key.Length > 0)
                        strDocKey = dwManager.ActiveDocument.Key.ToString().Split(new char[] { ';' });

                    UpdateNavigationMenu();
                    OnActiveDocChanged();
                    objChild.RefreshScreen();

                }
                else
                {
                    // The event is still raised with no active document, so subscribers also see
                    // the change to none.
                    OnActiveDocChanged();
                }
            }
            catch (TortaraException ex)
            {
                // Errors are shown rather than rethrown because this runs as a dock manager event
                // handler.
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
        }

        /// <summary>
        /// Closing is refused while any document tab is open. Setting e.Cancel keeps the form open,
        /// and FormClosed does not run.
        /// </summary>
        private void SdiForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            string errorMethodName = "SdiForm_FormClosing()";
            try
            {

                if (this.dwManager.Documents.Count > 0)
                {
                    e.Cancel = true;
                    MessageBox.Show("The application cannot be closed with open documents. Please close the open documents and try again.", "Cannot close Application", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Otherwise the dock manager is hidden and disposed here, unless it is already
                    // being disposed. An exception from that Dispose is caught and dropped so the
                    // close goes on.
                    if (this.dwManager != null && !this.dwManager.Disposing)
                    {
                        dwManager.Visible = false;
                        try
                        {
                            this.dwManager.Dispose();
                        }
                        catch (Exception)
                        {
                            //silently trash   
                        }                       
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
        }



        private void SdiForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            string errorMethodName = "SdiForm_FormClosed()";
            try
            {
                // base.Dispose() goes through the virtual Dispose(bool), so the override in this
                // class still runs and releases components.
                base.Dispose();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
        }

        /// <summary>
        /// Acts on the active document, so the tab being unlocked must be the active one. With no
        /// active document, the null access is caught and shown.
        /// </summary>
        protected virtual void UnlockListener(object sender, UnlockDocEventArgs e)
        {
            string errorMethodName = "UnlockListener";
            try
            {
                string searchDocKey = null;
                SdiChildDoc objChild = null;
                string[] keyArray;

                objChild = (SdiChildDoc)dwManager.ActiveDocument.Child;

                keyArray = dwManager.ActiveDocument.Key.ToString().Split(new char[] { ';' });
                // A non-empty instance segment means a lock had filled it in. Another open tab
                // already using the empty-instance key is hidden, and the active tab takes that
                // key. Sales.Screens.OrderDoc;Orders;17;42 becomes
                // Sales.Screens.OrderDoc;Orders;;42.
                if (keyArray[2] != "")
                {
                    searchDocKey = keyArray[0] + ";" + keyArray[1] + ";;" + keyArray[3];
                    if (IsDocLoaded(searchDocKey) == true)
                    {
                        GetDoc(searchDocKey).Hide();
                    }

                    dwManager.ActiveDocument.Key = keyArray[0] + ";" + keyArray[1] + ";;" + keyArray[3];
                }
                // The caption is replaced outright by the instance name, dropping the title and
                // the suffix that UserLockListener added.
                dwManager.ActiveDocument.Text = e.InstanceName;
                // Index 0 is the application icon added first by LoadDockableWindows. Before that
                // method runs, the list is empty and this indexer throws, and the error is shown.
                dwManager.ActiveDocument.Image = this.imageList.Images[0];
                // The child ends up unlocked, marked as having been locked, and no longer
                // unlockable.
                objChild.WasLocked = true;
                objChild.IsLocked = false;
                objChild.WasLocked = true;
                objChild.IsUnlockable = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
        }

        /// <summary>
        /// Marks the active child locked and records the lock in its tab. The instance key goes
        /// into the key's third segment only when that segment is empty; a filled segment is kept.
        /// For Sales.Screens.OrderDoc;Orders;;42 with InstanceKey 17, the key becomes
        /// Sales.Screens.OrderDoc;Orders;17;42.
        /// </summary>
        protected virtual void UserLockListener(object sender, LockDocEventArgs e)
        {
            string errorMethodName = "UserLockListener";
            try
            {
                SdiChildDoc objChild = null;
                objChild = (SdiChildDoc)dwManager.ActiveDocument.Child;
                objChild.IsLocked = true;

                string[] keyArray = dwManager.ActiveDocument.Key.ToString().Split(new char[] { ';' });
                if (keyArray[2].Length == 0)
                {
                    dwManager.ActiveDocument.Key = keyArray[0] + ";" + keyArray[1] + ";" + e.InstanceKey.ToString() + ";" + keyArray[3];
                }
                // Trailing spaces are trimmed before the suffix is added. A caption of Orders
                // followed by a space, with instance name Order 17, becomes Orders - Order 17.
                dwManager.ActiveDocument.Text = dwManager.ActiveDocument.Text.TrimEnd(new char[] { ' ' });
                dwManager.ActiveDocument.Text += " - " + e.InstanceName;
                // Index 1 is the lock icon, which exists only after LoadDockableWindows has added
                // its images.
                dwManager.ActiveDocument.Image = this.imageList.Images[1];
                // Left true for a user lock. SystemLockListener sets it back to false after this
                // runs.
                objChild.IsUnlockable = true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
        }

        //As a client-defined method for the Data Layer
        protected virtual void SystemLockListener(object sender, LockDocEventArgs e)
        {
            string errorMethodName = "SystemLockListener";
            try
            {
                SdiChildDoc objChild = null;
                objChild = (SdiChildDoc)dwManager.ActiveDocument.Child;
                // Raises UserLockDoc with the same arguments, so UserLockListener and any other
                // lock subscribers run first. Setting IsUnlockable to false afterwards overrides
                // the true set by UserLockListener, leaving the child locked with IsUnlockable
                // false.
                OnUserLockDoc(sender, e);
                objChild.IsUnlockable = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
        }

        /// <summary>
        /// Runs after a document window has closed. Errors are shown rather than rethrown because
        /// the dock manager invokes this handler.
        /// </summary>
        public void dwManager_DocumentWindowClosed(object sender, DWDocumentWindowEventArgs e)
        {
            string errorMethodName = "dwManager_DocumentWindowClosed";
            try
            {
                //If the documentwindow has been closed from the dwManager, release also the child form
                System.Windows.Forms.Control child = e.DocumentWindow.Child;
                dwManager.Controls.Remove(child);

                //dereference; needed since the child was moved to the dwManager earlier
                if (child != null)
                {
                    if (child.Parent != null)
                    {
                        child.Parent.Controls.Remove(child);
                    }
                    child.Dispose();
                }

                //Ask the Garbage collector to finally release it.
                GC.Collect();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
        }

        /// <summary>
        /// The child's CancelClosePrompt decides the outcome: true cancels the close and keeps the
        /// tab. With no active document, the cast line throws, the error is shown and e.Cancel is
        /// left unchanged.
        /// </summary>
        private void dwManager_DocumentContainerCloseButtonClicked(object sender, CancelEventArgs e)
        {
            string errorMethodName = "dwManager_DocumentContainerCloseButtonClicked";
            try
            {
                SdiChildDoc objChild = (SdiChildDoc)dwManager.ActiveDocument.Child;
                e.Cancel = objChild.CancelClosePrompt();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex));
            }
        }

        private void dwManager_DocumentWindowClosing(object sender, ActiproSoftware.DockableWindow.DWDocumentWindowEventArgs e)
        {
        }

        #region Set Help

        /// <summary>
        /// Does nothing for a null doc or a zero securityID. The help URL is looked up by
        /// doc.SecurityObjectID, not by the securityID argument, which is only tested against zero;
        /// the ShowDoc methods pass the same value for both. A null appObject makes the lookup
        /// throw, and the error is wrapped and rethrown to ShowDoc after the tab already exists.
        /// </summary>
        public void SetHelp(SdiChildDoc doc, long securityID, string docTitle)
        {
            string errorMethodName = "SetHelp";
            try
            {
                if ((doc != null) && (securityID != 0))
                {

                    // The caption is Help for followed by the title, so Orders gives Help for
                    // Orders.
                    doc.HelpCaption = "Help for " + docTitle;
                    doc.PartialHelpURL = this.appObject.MenuItemCollection[(long)doc.SecurityObjectID].PartialHelpURL.ToString();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, errorMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, errorMethodName, ex);
            }
        }
        #endregion
    }
}

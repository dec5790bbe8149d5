/*
 * Hosts a task pane holding one Favorites group that lists shortcut tasks built from menu items.
 * RefreshFavorites rebuilds the group, checking screen security for the current user and picking
 * each task's image by resource type. Clicking a task packs its key and tag into menu-click
 * arguments for the parent SdiForm's MenuHandler_Click. When both gradient colours are supplied,
 * the pane's background bitmap is redrawn at construction and on every resize. Event handlers wrap
 * exceptions in TortaraException and show them through Error.Show, while RepaintBackground pushes
 * its own frame and rethrows to its caller.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Xceed.SmartUI;
using Tortara.Framework.Common;
using Tortara.Framework.Resource;
using Xceed.SmartUI.Controls.ExplorerTaskPane;
using Tortara.Framework.Common.Forms;


namespace Tortara.Framework.Forms
{
    public class Favorites : System.Windows.Forms.UserControl
    {
        #region Definitions

        public Xceed.SmartUI.Controls.ExplorerTaskPane.SmartExplorerTaskPane paneFavorites;
        public Xceed.SmartUI.Controls.ExplorerTaskPane.Group grpFavorites;
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// Stays Color.Empty when the parameterless constructor is used, and RepaintBackground then
        /// draws nothing.
        /// </summary>
        private Color _backgroundTop;
        private Color _backgroundBottom;
       
        /// <summary>
        /// Class name pushed onto each TortaraException's call stack together with the method name
        /// held in each method's local c.
        /// </summary>
        private string CLASS_NAME = "Favorites";
        /// <summary>
        /// Image source for tasks whose resource type is 2 or 3.
        /// </summary>
        Tortara.Framework.Resource.Images images = new Tortara.Framework.Resource.Images();
        /// <summary>
        /// Reused for every item in RefreshFavorites, so after a rebuild it holds the last task
        /// created.
        /// </summary>
        private Task NewTask;
        #endregion

        #region Constructor

        public Favorites()
        {
            InitializeComponent();
        }

        public Favorites(Color _bgTop, Color _bgBottom)
        {
            InitializeComponent();
            _backgroundTop = _bgTop;
            _backgroundBottom = _bgBottom;
            paneFavorites.BackColor = Color.WhiteSmoke;

            // Runs after InitializeComponent so the pane already has its designer size of 224 by
            // 493 to draw at.
            RepaintBackground();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Draws a new bitmap at the pane's current size on each call. The 90 degree angle runs
        /// from _backgroundTop at the top to _backgroundBottom at the bottom. A zero width or
        /// height makes the Bitmap constructor throw, and the error leaves here wrapped as a
        /// TortaraException.
        /// </summary>
        private void RepaintBackground()
        {
            string c = "RepaintBackground";

            try
            {
                // Only an unset colour equals Color.Empty, so any real colour, black included,
                // passes this test.
                if (_backgroundTop != Color.Empty && _backgroundBottom != Color.Empty)
                {
                    Rectangle Area = paneFavorites.ClientRectangle;
                    Bitmap b = new Bitmap(paneFavorites.Width, paneFavorites.Height);
                    Graphics g = Graphics.FromImage(b);
                    System.Drawing.Drawing2D.LinearGradientBrush gradiant = new System.Drawing.Drawing2D.LinearGradientBrush(Area, _backgroundTop, _backgroundBottom, 90f);
                    g.FillRectangle(gradiant, new Rectangle(0, 0, paneFavorites.Width, paneFavorites.Height));
                    paneFavorites.BackgroundImage = b;
                    paneFavorites.BackgroundImageLayout = ImageLayout.Stretch;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                // Frames are pushed outermost-last, so a failure here records RepaintBackground
                // before paneFavorites_Resize adds its own entry.
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (Exception exc)
            {
                // Exceptions of any other type are wrapped with an empty message and the method
                // name so callers see a single exception type.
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            paneFavorites = new SmartExplorerTaskPane(components);
            grpFavorites = new Xceed.SmartUI.Controls.ExplorerTaskPane.Group("Favorites");
            imageList = new ImageList(components);
            ((System.ComponentModel.ISupportInitialize)paneFavorites).BeginInit();
            SuspendLayout();
            // 
            // paneFavorites
            // 
            paneFavorites.Cursor = System.Windows.Forms.Cursors.Default;
            paneFavorites.Dock = System.Windows.Forms.DockStyle.Fill;
            paneFavorites.Items.AddRange(new Xceed.SmartUI.SmartItem[] { this.grpFavorites });
            paneFavorites.Location = new System.Drawing.Point(0, 0);
            paneFavorites.Name = "paneFavorites";
            paneFavorites.Size = new System.Drawing.Size(224, 493);
            paneFavorites.TabIndex = 0;
            paneFavorites.Tag = "";
            paneFavorites.Text = "paneFavorites";
            paneFavorites.Resize += new System.EventHandler(paneFavorites_Resize);
            paneFavorites.ItemClick += new Xceed.SmartUI.SmartItemClickEventHandler(TaskPane_Click);
            // 
            // grpFavorites
            // 
            grpFavorites.Name = "grpFavorites";
            grpFavorites.Text = "Favorites";
            grpFavorites.Click += new Xceed.SmartUI.SmartItemClickEventHandler(grpFavorites_Click);
            // 
            // imageList
            // 
            imageList.ColorDepth = ColorDepth.Depth8Bit;
            imageList.ImageSize = new System.Drawing.Size(16, 16);
            imageList.TransparentColor = Color.Transparent;
            // 
            // Favorites
            // 
            Controls.Add(paneFavorites);
            Name = "Favorites";
            Size = new System.Drawing.Size(224, 493);
            ((System.ComponentModel.ISupportInitialize)paneFavorites).EndInit();
            ResumeLayout(false);

        }
		#endregion

		#region Methods & Events

        private void TaskPane_Click(object sender, SmartItemClickEventArgs e)
        {
            string c = "TaskPane_Click()";

            try
            {
                //  Check if parent form owns the current screen, if true fire form Menu Click.
                if (ParentForm.Text != "Favorites")
                {
                    SdiForm f = (SdiForm)ParentForm;

                    if (e.Item.Tag != null || e.Item.Key.Length > 0)
                    {
                        string assemblyName = Convert.ToString(e.Item.Tag.ToString().Split(';')[0]);

                        // Favourite shortcuts open screens with an empty parameter list.
                        string[] ctl = new string[0];

                        // Key, Tag and the accessible fields are copied onto a new
                        // TortaraSmartItem so the parent's menu handler receives a favourite click
                        // in the same form as a menu click.
                        SdiFormMenuClickedEventArgs clickEvents = new SdiFormMenuClickedEventArgs()
                        { ScreenParameters = ctl, Item = new TortaraSmartItem()
                            { Key = e.Item.Key, Tag = e.Item.Tag, AccessibleDescription = e.Item.AccessibleDescription, AccessibleName = e.Item.AccessibleName } };

                        f.MenuHandler_Click(sender, clickEvents);
                    }
                }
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

        public void RefreshFavorites(Tortara.Framework.Common.Forms.MenuItemCollection menuItemCollection)
        {
            string c = "RefreshFavorites()";

            try
            {
                // Cast before the count check, so a parent that is not an SdiForm reaches the
                // catch even for an empty collection.
                SdiForm f = (SdiForm)ParentForm;

                // An empty collection just clears the group and skips the pane refresh.
                if (menuItemCollection.Count > 0)
                {
                    grpFavorites.Items.Clear();

                    foreach (Tortara.Framework.Common.Forms.MenuItem menuItem in menuItemCollection)
                    {
                        NewTask = new Task(menuItem.MenuCaption.ToString());
                        // Example: assembly A.dll, caption Orders, ID 42, not lockable gives
                        // "A.dll;Orders;42;False"; TaskPane_Click later reads segment 0, and the
                        // security lookup below reads segment 2, here 42.
                        NewTask.Tag = menuItem.Assembly + ";" + menuItem.MenuCaption + ";" + menuItem.ID.ToString() + ";" + menuItem.Lockable.ToString();

                        if (NewTask.Tag != null && NewTask.Tag.ToString().Length > 0)
                        {
                            string[] arrTag = NewTask.Tag.ToString().Split(';');
                            // Lookup keyed by screen security type, the menu ID parsed from the
                            // tag, the current user's ID, and user-level group access.
                            Tortara.Framework.WebAPI.Core.Shared.Security.UserGroupSecurityAccess usa =
                            f.appObject.SecurityAccessCollection[(short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen,
                                                            Convert.ToInt32(arrTag[2]),
                                                            f.appObject.UserID,
                                                            Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.GroupLevelType.enuUser];

                            // A task is added to the group only when a security record exists and
                            // grants access; in every other case it is merely hidden and never
                            // added, so it does not appear.
                            if (usa != null)
                            {
                                if (!usa.HasAccessPremission())
                                {
                                    NewTask.Visible = false;
                                }
                                else
                                {
                                    // Resource type 2 loads a named image, type 1 converts a named
                                    // icon to a bitmap, and type 3 loads an indexed image only
                                    // when the index is non-zero; any other case leaves the task
                                    // without an image.
                                    if (menuItem.ResourceName.Length > 0)
                                    {
                                        if (menuItem.ResourceType == 2)
                                        {
                                            NewTask.Image = images.GetImage(menuItem.ResourceName);
                                        }

                                        if (menuItem.ResourceType == 1)
                                        {
                                            Icon ico = null;

                                            ico = Tortara.Framework.Resource.ResourceManagement.GetIcon(menuItem.ResourceName);

                                            NewTask.Image = ico.ToBitmap();
                                        }

                                        if (menuItem.ResourceType == 3 && menuItem.ResourceIndex != 0)
                                        {
                                            NewTask.Image = images.GetImage(menuItem.ResourceName, menuItem.ResourceIndex);
                                        }
                                    }
                                    // The menu name travels with the task and is copied into the
                                    // click arguments by TaskPane_Click.
                                    NewTask.AccessibleDescription = menuItem.MenuName;

                                    grpFavorites.Items.Add(NewTask);
                                }
                            }
                            else
                            {
                                NewTask.Visible = false;
                            }
                        }
                        else
                        {
                            NewTask.Visible = false;
                        }


                    }

                    // Repaints the pane so the rebuilt group shows at once.
                    paneFavorites.Refresh();
                }
                else
                {
                    grpFavorites.Items.Clear();
                }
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

        private void grpFavorites_Click(object sender, SmartItemClickEventArgs e)
        {
            string c = "grpFavorites_Click()";

            try
            {
                ((Group)sender).Expanded = false;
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

        private void paneFavorites_Resize(object sender, EventArgs e)
        {
            string c = "paneFavorites_Resize";
            try
            {
                // Each resize builds a fresh bitmap at the new size; since this is an event
                // handler, failures are shown here rather than propagated.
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

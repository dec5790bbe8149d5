/*
 * Builds the main window's side bars, menu strip and toolbar from the application object's
 * preferences and menu item collection, applies the startup view settings, and holds the program
 * entry point. Main constructs MainForm and checks its log-on result. On success it calls
 * SetAppSettingsOnStatup, sets the title, checks whether another instance is running, and then
 * starts the message loop. LoadMenuDetails rebuilds the strip top-down: BuildTopLevelMenuItem
 * calls the recursive BuildMenuChildren, which adds only permitted leaves and non-empty submenus.
 * Menu and toolbar items carry a semicolon-separated Tag that starts "Assembly;Caption;ID". The
 * methods share the TempMenuItem, icon and images fields, and each wraps failures in a
 * TortaraException that records its own name on the call stack.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ActiproSoftware.DockableWindow;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Resource;
using Tortara.Framework.WebAPI.Authentication.Shared.Interfaces;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.TortaraCloud;
using MenuItem = Tortara.Framework.Common.Forms.MenuItem;

namespace Solsalio.Client
{
	public partial class MainForm : SdiForm, IMessageFilter, IReloginProvider
	{
		/// <summary>
		/// Does nothing while appObject is null. SetAppSettingsOnStatup calls it again when
		/// navigation is off and both side bars are already hidden.
		/// </summary>
		public override void LoadDockableWindows()
		{
			string opName = "LoadDockableWindows()";
			try
			{
				if (appObject != null)
				{
					// The preference holds a colour name that Color.FromName resolves, for example
					// "WhiteSmoke".
					Color sideBarBackgroundColor = Color.FromName(appObject.Preferences.GetPreference("SideBarBackgroundColor"));
					base.LoadDockableWindows(Color.WhiteSmoke, sideBarBackgroundColor);
					// With digital imaging on, three identical 224x168 picture boxes are docked at
					// the top of the mess, favorites and web links bars, and all three use
					// favPicPhoto_MouseDoubleClick. Each call adds the controls and subscribes the
					// handlers again.
					if (appObject.Preferences.GetBoolPreference("UseDigitalImaging"))
					{
						messPicPhoto.BackColor = Color.Transparent;
						messPicPhoto.Dock = DockStyle.Top;
						messPicPhoto.Location = new Point(0, 0);
						messPicPhoto.Name = "picPhoto";
						messPicPhoto.Size = new Size(224, 168);
						messPicPhoto.SizeMode = PictureBoxSizeMode.StretchImage;
						messPicPhoto.TabIndex = 1;
						messPicPhoto.TabStop = false;
						mess.Controls.Add(messPicPhoto);
						messPicPhoto.MouseDoubleClick += favPicPhoto_MouseDoubleClick;
						favPicPhoto.BackColor = Color.Transparent;
						favPicPhoto.Dock = DockStyle.Top;
						favPicPhoto.Location = new Point(0, 0);
						favPicPhoto.Name = "picPhoto";
						favPicPhoto.Size = new Size(224, 168);
						favPicPhoto.SizeMode = PictureBoxSizeMode.StretchImage;
						favPicPhoto.TabIndex = 1;
						favPicPhoto.TabStop = false;
						fav.Controls.Add(favPicPhoto);
						favPicPhoto.MouseDoubleClick += favPicPhoto_MouseDoubleClick;
						webLinksPicPhoto.BackColor = Color.Transparent;
						webLinksPicPhoto.Dock = DockStyle.Top;
						webLinksPicPhoto.Location = new Point(0, 0);
						webLinksPicPhoto.Name = "picPhoto";
						webLinksPicPhoto.Size = new Size(224, 168);
						webLinksPicPhoto.SizeMode = PictureBoxSizeMode.StretchImage;
						webLinksPicPhoto.TabIndex = 1;
						webLinksPicPhoto.TabStop = false;
						web_links_sidebar.Controls.Add(webLinksPicPhoto);
						webLinksPicPhoto.MouseDoubleClick += favPicPhoto_MouseDoubleClick;
					}
					// The watermark image becomes the centred workspace background, and the
					// favorites image becomes a 27-pixel strip at the top of the favorites bar.
					string favoritesImage = ClientSettings.OEMFavoritesBarImage;
					string topImage = ClientSettings.OEMWatermarkImage;
					// Trim(' ') strips only spaces, so a name made of tabs still counts as set. A
					// null setting throws, and the exception is wrapped in TortaraException.
					if (topImage.Trim(' ').Length > 0)
					{
						Image image2 = Tortara.Framework.App.Resource.ResourceManagment.GetImage(topImage);
						// A null image leaves the workspace background as it was.
						if (image2 != null)
						{
							dwManager.WorkspaceBackColor = Color.Transparent;
							dwManager.BackgroundImage = image2;
							dwManager.BackgroundImageLayout = ImageLayout.Center;
						}
					}
					if (favoritesImage.Trim(' ').Length > 0)
					{
						// A failure loading the favorites image is swallowed, so the bar loads
						// without it. A failure loading the watermark above is not swallowed and
						// propagates wrapped.
						try
						{
							Image image = Tortara.Framework.App.Resource.ResourceManagment.GetImage(favoritesImage);
							if (image != null)
							{
								favOEMImage.BackColor = Color.Transparent;
								favOEMImage.Dock = DockStyle.Top;
								favOEMImage.Location = new Point(0, 0);
								favOEMImage.Name = "picPhoto";
								favOEMImage.Size = new Size(224, 27);
								favOEMImage.SizeMode = PictureBoxSizeMode.Normal;
								favOEMImage.TabIndex = 1;
								favOEMImage.TabStop = false;
								favOEMImage.Image = image;
								fav.Controls.Add(favOEMImage);
								favOEMImage.MouseDoubleClick += favOEMImage_MouseDoubleClick;
							}
						}
						catch (Exception)
						{
						}
					}
					// Re-tags the strip's existing top-level entries, looking each one up by its
					// control Name. Entries with no match keep their old Tag. The tag has no
					// Lockable part, the same as in BuildTopLevelMenuItem.
					foreach (ToolStripMenuItem parentMenuItem in MenuStrip.Items)
					{
						TempMenuItem = appObject.MenuItemCollection[parentMenuItem.Name, appObject.MenuItemCollection];
						if (TempMenuItem != null)
						{
							parentMenuItem.Tag = TempMenuItem.Assembly + ";" + TempMenuItem.MenuCaption + ";" + TempMenuItem.ID;
						}
					}
				}
			}
			catch (TortaraException exception)
			{
				// A TortaraException gets this method's frame pushed and is rethrown. Any other
				// exception, including SqlException, is wrapped with the class and operation name.
				// Every method below handles errors the same way.
				exception.CallStack.Push(CLASS_NAME, opName);
				throw exception;
			}
			catch (SqlException exception2)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception2);
			}
			catch (Exception exception3)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception3);
			}
		}

		/// <summary>
		/// Main runs this once after a successful log-on and before Application.Run, so the window
		/// opens with these settings already applied.
		/// </summary>
		public void SetAppSettingsOnStatup()
		{
			string opName = "SetAppSettingsOnStatup()";
			try
			{
				// The match is exact and case-sensitive; any other value leaves the default tab
				// active.
				if (AppSettings.LeftTabOnStartup == "Favorites")
				{
					twFavorites.Activate();
				}
				// Each setting goes through Convert.ToBoolean. A value it cannot read throws and
				// surfaces wrapped in TortaraException.
				if (!Convert.ToBoolean(AppSettings.DisplayNavigation))
				{
					// If either bar is visible, both are hidden and the menu offers "Show
					// Navigation". If both are already hidden, the bars are reloaded and the menu
					// offers "Hide Navigation".
					if (dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("WebLinks")].Visible || dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("Favorites")].Visible)
					{
						dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("WebLinks")].Hide();
						dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("Favorites")].Hide();
						mnuHideShowNavigation.Text = "Show Navigation";
					}
					else
					{
						LoadDockableWindows();
						mnuHideShowNavigation.Text = "Hide Navigation";
					}
				}
				else if (Convert.ToBoolean(AppSettings.UnPinLeftNavOnStartup))
				{
					twFavorites.State = DWToolWindowState.AutoHide;
				}
				// The menu text is chosen before the toggle, so it names the action now available.
				// For example, a visible bar becomes hidden and the menu reads "Show Status Bar".
				if (!Convert.ToBoolean(AppSettings.DisplayStatusBar))
				{
					if (StatusBar.Visible)
					{
						mnuHideShowStatusBar.Text = "Show Status Bar";
					}
					else
					{
						mnuHideShowStatusBar.Text = "Hide Status Bar";
					}
					StatusBar.Visible = !StatusBar.Visible;
				}
				if (!Convert.ToBoolean(AppSettings.DisplayToolbar))
				{
					if (tbToolStip.Visible)
					{
						mnuHideShowToolbar.Text = "Show ToolBar";
					}
					else
					{
						mnuHideShowToolbar.Text = "Hide ToolBar";
					}
					tbToolStip.Visible = !tbToolStip.Visible;
				}
				// Setting WindowState before Application.Run makes the form open maximized.
				if (Convert.ToBoolean(AppSettings.MaximizeOnStatup))
				{
					base.WindowState = FormWindowState.Maximized;
				}
			}
			catch (TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, opName);
				throw exception;
			}
			catch (SqlException exception2)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception2);
			}
			catch (Exception exception3)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception3);
			}
		}

		public void LoadMenuDetails()
		{
			string opName = "LoadMenuDetails()";
			try
			{
				// Clearing first means a second call rebuilds the strip instead of appending
				// duplicates.
				MenuStrip.Items.Clear();
				// ToList takes a snapshot of the top-level items sorted by Order before any item
				// is built.
				foreach (MenuItem item in appObject.MenuItemCollection.Where((MenuItem m) => m.IsTopLevelParent).OrderBy((MenuItem m) => m.Order).ToList())
				{
					BuildTopLevelMenuItem(item);
				}
			}
			catch (TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, opName);
				throw exception;
			}
			catch (SqlException exception2)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception2);
			}
			catch (Exception exception3)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception3);
			}
		}

		private void BuildTopLevelMenuItem(MenuItem topLevelMenu)
		{
			string opName = "BuildMenuItem";
			try
			{
				ToolStripMenuItem topLevelItem = new ToolStripMenuItem(topLevelMenu.MenuCaption, null, null, topLevelMenu.MenuName);
				topLevelItem.Tag = topLevelMenu.Assembly + ";" + topLevelMenu.MenuCaption + ";" + topLevelMenu.ID;
				BuildMenuChildren(ref topLevelItem, topLevelMenu);
				// A top-level menu whose children were all denied or empty is left off the strip.
				if (topLevelItem.DropDownItems.Count > 0)
				{
					MenuStrip.Items.Add(topLevelItem);
				}
			}
			catch (TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, opName);
				throw exception;
			}
			catch (SqlException exception2)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception2);
			}
			catch (Exception exception3)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception3);
			}
		}

		private void BuildMenuChildren(ref ToolStripMenuItem parentItem, MenuItem parentMenuItem)
		{
			string opName = "BuildMenuChildren";
			try
			{
				int previousLevel = 0;
				// Children are sorted by Order, then by Level. The order matters because
				// separators depend on the Level of the previously added leaf.
				foreach (MenuItem childItem in appObject.MenuItemCollection.Where((MenuItem c) => c.Parent == parentMenuItem.ID).OrderBy((MenuItem c) => c.Order)
					.ThenBy((MenuItem c) => c.Level)
					.ToList())
				{
					EventHandler clickHandler = null;
					// Only leaves get MenuHandler_Click; submenu parents just open their
					// drop-down.
					if (!childItem.IsSubMenuParent)
					{
						clickHandler = MenuHandler_Click;
					}
					// A null page list gives no match. More than one page mapped to the same menu
					// ID makes SingleOrDefault throw, and the error surfaces wrapped.
					TortaraCloudPageInfo tortaraCloudPageInfo = NetCloudhelper.TortaraCloudPageInfos?.Where((TortaraCloudPageInfo pi) => pi.CommonMenuID == childItem.ID).SingleOrDefault();
					ToolStripMenuItem newMenuItem = new ToolStripMenuItem(childItem.MenuCaption, null, clickHandler, childItem.MenuName);
					// The tag format is "Assembly;Caption;ID;Lockable", followed by ";PageID" when
					// a cloud page matches. For example, ID 42, Lockable True and page 7 give
					// "Asm;Caption;42;True;7".
					newMenuItem.Tag = childItem.Assembly + ";" + childItem.MenuCaption + ";" + childItem.ID + ";" + childItem.Lockable;
					if (tortaraCloudPageInfo != null)
					{
						ToolStripMenuItem obj = newMenuItem;
						obj.Tag = string.Concat(obj.Tag, $";{tortaraCloudPageInfo.ID}");
					}
					newMenuItem.AccessibleName = childItem.MenuName;
					// Recursing first builds the whole subtree, so the submenu-parent branch below
					// can tell whether the child ended up empty.
					BuildMenuChildren(ref newMenuItem, childItem);
					if (!childItem.IsSubMenuParent)
					{
						// A leaf without access permission is skipped completely: no separator, no
						// item, and previousLevel is left unchanged.
						if (!appObject.SecurityAccessCollection.HasAccessPermission(1, (int)childItem.ID))
						{
							continue;
						}
						// A separator goes in when the Level rises above that of the last added
						// leaf. Levels 1, 1, 2 put one before the level-2 item; 2 then 1 adds
						// none; a previousLevel of 0 adds none before the first leaf.
						CheckForAndAddSeparator(parentItem, previousLevel, childItem);
						CheckForAndAddMenuItemResource(childItem, newMenuItem);
						CheckForAndAddSortCutKey(childItem, newMenuItem);
						previousLevel = childItem.Level;
						parentItem.DropDownItems.Add(newMenuItem);
						MapUpsellItemStatusForMenuItem((int)childItem.ID, newMenuItem, parentItem);
					}
					else
					{
						// A submenu parent can add a separator even when it turns out empty and is
						// dropped. The cleanup pass below removes the extra separators this
						// leaves.
						CheckForAndAddSeparator(parentItem, previousLevel, childItem);
						if (newMenuItem.DropDownItems.Count > 0)
						{
							parentItem.DropDownItems.Add(newMenuItem);
						}
					}
				}
				// Removes each separator that follows another separator, and removes a trailing
				// one. For example, [A, sep, sep, B, sep] loses the second separator and the last
				// one, leaving [A, sep, B]. The i-- keeps the index on the item that moved into
				// the removed slot.
				bool previousWasSeparator = false;
				int i = 0;
				while (i < parentItem.DropDownItems.Count)
				{
					// Matching on the full type name catches only exact ToolStripSeparator
					// instances, not subclasses.
					if (parentItem.DropDownItems[i].GetType().ToString() == "System.Windows.Forms.ToolStripSeparator" && previousWasSeparator)
					{
						parentItem.DropDownItems.Remove(parentItem.DropDownItems[i]);
						i--;
					}
					else if (parentItem.DropDownItems[i].GetType().ToString() == "System.Windows.Forms.ToolStripSeparator")
					{
						previousWasSeparator = true;
					}
					else
					{
						previousWasSeparator = false;
					}
					if (i == parentItem.DropDownItems.Count - 1 && parentItem.DropDownItems[i].GetType().ToString() == "System.Windows.Forms.ToolStripSeparator")
					{
						parentItem.DropDownItems.Remove(parentItem.DropDownItems[i]);
						i--;
					}
					int num = i + 1;
					i = num;
				}
			}
			catch (TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, opName);
				throw exception;
			}
			catch (SqlException exception2)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception2);
			}
			catch (Exception exception3)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception3);
			}
		}

		private static void CheckForAndAddSortCutKey(MenuItem item, ToolStripMenuItem newItem)
		{
			string opName = "CheckForAndAddSortCutKey";
			try
			{
				// A value of 0 means no shortcut; any other value is cast to the Keys bitmask. A
				// combination that WinForms rejects throws and surfaces wrapped.
				if (item.ShortcutKey != 0)
				{
					newItem.ShortcutKeys = (Keys)item.ShortcutKey;
					newItem.ShowShortcutKeys = true;
				}
			}
			catch (TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, opName);
				throw exception;
			}
			catch (SqlException exception2)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception2);
			}
			catch (Exception exception3)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception3);
			}
		}

		private void CheckForAndAddMenuItemResource(MenuItem item, ToolStripMenuItem newItem)
		{
			string opName = "CheckForAndAddMenuItemResource";
			try
			{
				// A null ResourceName throws here; an empty one means no image.
				if (item.ResourceName.Length <= 0)
				{
					return;
				}
				// Type 2 loads a named image, type 1 converts an icon to a bitmap through the
				// shared icon field, and type 3 loads an indexed image but is skipped when the
				// index is 0. Any other type leaves the item without an image.
				if (item.ResourceType == 2)
				{
					newItem.Image = images.GetImage(item.ResourceName);
				}
				if (item.ResourceType == 1)
				{
					icon = ResourceManagement.GetIcon(item.ResourceName);
					newItem.Image = icon.ToBitmap();
				}
				if (item.ResourceType == 3 && item.ResourceIndex != 0)
				{
					newItem.Image = images.GetImage(item.ResourceName, item.ResourceIndex);
				}
			}
			catch (TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, opName);
				throw exception;
			}
			catch (SqlException exception2)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception2);
			}
			catch (Exception exception3)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception3);
			}
		}

		private static void CheckForAndAddSeparator(ToolStripMenuItem parentItem, int previousLevel, MenuItem item)
		{
			string opName = "CheckForAndAddSeparator";
			try
			{
				// Only a rise in Level adds a separator, and never before the first added leaf.
				if (previousLevel > 0 && item.Level > previousLevel)
				{
					ToolStripSeparator s = new ToolStripSeparator();
					parentItem.DropDownItems.Add(s);
				}
			}
			catch (TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, opName);
				throw exception;
			}
			catch (SqlException exception2)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception2);
			}
			catch (Exception exception3)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception3);
			}
		}

		public void LoadToolbarDetails()
		{
			string opName = "LoadToolbarDetails()";
			try
			{
				foreach (ToolStripItem control in tbToolStip.Items)
				{
					// The match uses the full type name, namespace included, so IndexOf greater
					// than 0 means the name contains the text after its start. Regular buttons
					// drop the first four characters of the control Name to form the menu name,
					// and names shorter than four characters throw.
					if (control.GetType().ToString().IndexOf("NToolStripButton") > 0)
					{
						TempMenuItem = appObject.MenuItemCollection[control.Name.Substring(4), appObject.MenuItemCollection];
						if (TempMenuItem == null)
						{
							continue;
						}
						control.Tag = TempMenuItem.Assembly + ";" + TempMenuItem.MenuCaption + ";" + TempMenuItem.ID + ";" + TempMenuItem.Lockable;
						control.AccessibleName = control.Name.Substring(4);
						if (TempMenuItem.ResourceName.Length <= 0)
						{
							continue;
						}
						if (TempMenuItem.ResourceType == 2)
						{
							control.Image = images.GetImage(TempMenuItem.ResourceName);
						}
						if (TempMenuItem.ResourceType == 1)
						{
							icon = ResourceManagement.GetIcon(TempMenuItem.ResourceName);
							control.Image = icon.ToBitmap();
						}
						if (TempMenuItem.ResourceType == 3 && TempMenuItem.ResourceIndex != 0)
						{
							control.Image = images.GetImage(TempMenuItem.ResourceName, TempMenuItem.ResourceIndex);
						}
					}
					else
					{
						// Items that are neither of the two button types are left untouched.
						if (control.GetType().ToString().IndexOf("ToolStripSplitButton") <= 0)
						{
							continue;
						}
						TempMenuItem = appObject.MenuItemCollection[control.Name.Substring(4), appObject.MenuItemCollection];
						if (TempMenuItem != null)
						{
							control.Tag = TempMenuItem.Assembly + ";" + TempMenuItem.MenuCaption + ";" + TempMenuItem.ID + ";" + TempMenuItem.Lockable;
							control.AccessibleName = control.Name.Substring(4);
							if (TempMenuItem.ResourceName.Length > 0)
							{
								if (TempMenuItem.ResourceType == 2)
								{
									control.Image = images.GetImage(TempMenuItem.ResourceName);
								}
								if (TempMenuItem.ResourceType == 1)
								{
									icon = ResourceManagement.GetIcon(TempMenuItem.ResourceName);
									control.Image = icon.ToBitmap();
								}
								if (TempMenuItem.ResourceType == 3 && TempMenuItem.ResourceIndex != 0)
								{
									control.Image = images.GetImage(TempMenuItem.ResourceName, TempMenuItem.ResourceIndex);
								}
							}
						}
						// Drop-down entries are processed even when the split button itself has no
						// menu entry. They drop two characters from their Name, and a match
						// overwrites their Text with the menu caption.
						ToolStripItemCollection dropDownItems = ((ToolStripSplitButton)control).DropDownItems;
						for (int i = 0; i < dropDownItems.Count; i++)
						{
							TempMenuItem = appObject.MenuItemCollection[dropDownItems[i].Name.Substring(2), appObject.MenuItemCollection];
							if (TempMenuItem == null)
							{
								continue;
							}
							dropDownItems[i].Tag = TempMenuItem.Assembly + ";" + TempMenuItem.MenuCaption + ";" + TempMenuItem.ID + ";" + TempMenuItem.Lockable;
							dropDownItems[i].Text = TempMenuItem.MenuCaption;
							dropDownItems[i].AccessibleName = dropDownItems[i].Name.Substring(2);
							if (TempMenuItem.ResourceName.Length > 0)
							{
								if (TempMenuItem.ResourceType == 2)
								{
									dropDownItems[i].Image = images.GetImage(TempMenuItem.ResourceName);
								}
								if (TempMenuItem.ResourceType == 1)
								{
									icon = ResourceManagement.GetIcon(TempMenuItem.ResourceName);
									dropDownItems[i].Image = icon.ToBitmap();
								}
								if (TempMenuItem.ResourceType == 3 && TempMenuItem.ResourceIndex != 0)
								{
									dropDownItems[i].Image = images.GetImage(TempMenuItem.ResourceName, TempMenuItem.ResourceIndex);
								}
							}
						}
					}
				}
			}
			catch (TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, opName);
				throw exception;
			}
			catch (SqlException exception2)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception2);
			}
			catch (Exception exception3)
			{
				throw new TortaraException("", CLASS_NAME, opName, exception3);
			}
		}

		private void InitDockableControls()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Windows Forms and its COM-based dialogs need a single-threaded apartment on the UI
		/// thread.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			string opName = "Main";
			try
			{
				// No default principal before the log-on: Mono fixes the AppDomain's default on the
				// first read of Thread.CurrentPrincipal, and SetThreadPrincipal after the log-on
				// would then refuse.
				AppDomain.CurrentDomain.SetPrincipalPolicy(System.Security.Principal.PrincipalPolicy.NoPrincipal);
				// The license keys are set before MainForm is constructed, because its
				// construction creates the controls.
				Xceed.SmartUI.Licenser.LicenseKey = "YOUR-SMARTUI-LICENSE-KEY";
				Xceed.Grid.Licenser.LicenseKey = "YOUR-GRID-LICENSE-KEY";
				// Hooking the resolver and the handlers before construction covers failures that
				// occur during log-on as well.
				AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolver.NewtonsoftJsonResolveEventHandler;
				AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
				Application.ThreadException += OnGuiUnhandedException;
				Application.EnableVisualStyles();
				// The constructor's log-on decides the next step; anything other than enuSuccess
				// exits without running the form.
				MainForm mf = new MainForm();
				if (mf.logOnResult == LogInResult.enuSuccess)
				{
					mf.SetAppSettingsOnStatup();
					mf.Text = mf.appObject.ApplicationName + " - " + mf.Server;
					// The preference is read only when another instance exists, because the &&
					// short-circuits.
					if (DoesInstanceExist() && !mf.AllowMultipleInstances())
					{
						MessageBox.Show("You already have an instance of Solsalio connected to this server. You can only run 1 instance of Solsalio per server at a time.", "Already Connected To Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						Application.Exit();
					}
					else
					{
						Application.Run(mf);
					}
				}
				else
				{
					Application.Exit();
				}
			}
			catch (TortaraException exception)
			{
				// Startup errors are shown, not rethrown, so the process ends when Main returns.
				// "Main" stands in for the class name on the call stack.
				exception.CallStack.Push("Main", opName);
				Error.Show(exception);
			}
			catch (SqlException exception2)
			{
				Error.Show(new TortaraException("", "Main", opName, exception2));
			}
			catch (Exception exception3)
			{
				Error.Show(new TortaraException("", "Main", opName, exception3));
			}
		}

		internal bool AllowMultipleInstances()
		{
			// A missing or unreadable preference counts as false, which blocks a second instance.
			bool allowMultiple = false;
			try
			{
				allowMultiple = appObject.Preferences.GetBoolPreference("ALLOW_MULTIPLE_LOGINS");
			}
			catch (Exception)
			{
				allowMultiple = false;
			}
			return allowMultiple;
		}
	}
}

/*
 * A base user control for screens hosted in an SdiForm, which tailors its own control tree from
 * data held by that host. SdiParent finds the host through a PopupDialog or OwnedForm parent.
 * SecurityObjectID keys both the form-element lookup and the permission checks. Display applies
 * upsell item states and form-element statuses before showing the screen, and assigning
 * SecurityObjectID enables NButtons by permission. The screen should therefore be placed in its
 * host and given its ID before Display runs. The control also maps tooltips, collects text boxes
 * for spell checking (LoadTextBoxArray must run before SpellCheck), closes tabs in the host's dock
 * manager and disposes its whole control tree.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;

using ActiproSoftware.DockableWindow;
using Keyoti.RapidSpell;

namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Most methods push their own frame onto an incoming TortaraException and rethrow it, and wrap
	/// any other exception in a new TortaraException tagged with CLASS_NAME, so callers only ever
	/// see TortaraException.
	/// </summary>
	public class SdiChildDoc : System.Windows.Forms.UserControl, ITortaraForm
	{
		private System.ComponentModel.IContainer components;
		protected const string PREF_ALLOW_EDIT_INACTIVE = "AllowEditingInactivePatients";

		private bool _needsRefreshing;
		private bool _isSingleInstance;

		/// <summary>
		/// Used both to look up this screen's form elements and as the object ID in the permission
		/// checks. It is protected, so a subclass writing it directly skips the SetButtonState pass
		/// that the property setter runs.
		/// </summary>
		protected int _securityObjectID;

		/// <summary>
		/// Goes into every TortaraException raised here as the class part of the call stack entry.
		/// </summary>
		private string CLASS_NAME = "SdiChildDoc";

		private bool _isActive = true;
		private bool _showInHistory = true;
		private bool _IsLockableForm = false;
		private bool _IsUnlockable;
		private bool _IsLocked = false;
		private FormDisplayModeEnum _formDisplayMode;
		/// <summary>
		/// Cleared by OwnedFormClosed; nothing else in this class sets it.
		/// </summary>
		public OwnedForm OwnedForm;

		private string _partialHelpURL;
		private string _helpCaption;
		private bool _loadedForBatchSigning;

		private Keyoti.RapidSpell.RapidSpellDialog rapidSpellDialog1;
		private Keyoti.RapidSpell.RapidSpellAsYouType rapidSpellAsYouType1;
		private Keyoti.RapidSpell.RapidSpellAYTDialogCoupler rapidSpellAYTDialogCoupler1;
		private bool _WasLocked;
		/// <summary>
		/// Filled by BuildTextboxControlsArray and read by SpellCheck and LoadTextBoxArray. Dispose
		/// also disposes each entry, so entries must be Controls.
		/// </summary>
		private ArrayList ayts = new ArrayList(); //Array of TextBoxControls
		/// <summary>
		/// Keeps the tooltip from being shown again on every mouse move while the pointer stays
		/// over some child. It is cleared only when the pointer is over no child.
		/// </summary>
		private bool ToolTipIsShown = false;
		/// <summary>
		/// A single ToolTip that holds the text for every mapped control, so GetToolTip in the
		/// mouse handler reads back what ApplyToolTipToControl stored.
		/// </summary>
		protected ToolTip mainToolTip = new ToolTip();

		public FormDisplayModeEnum FormDisplayMode { get { return _formDisplayMode; } set { _formDisplayMode = value; } }
		public bool IsDisplayed { get; private set; }
		public bool IsAsyncDisplay { get; protected set; }
		public event EventHandler<bool> Displayed;

		#region Construction
		public SdiChildDoc()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// A screen follows its own Enabled only: Mono disables the window under a message box or dialog by its Enabled,
		/// and its OnEnabledChanged calls each child's Refresh(), which empties Expiration Tracking's and User Tracking's
		/// entry; .NET disables the window natively and calls none. The screen and all its controls are repainted instead,
		/// so that none stays drawn disabled once the box closes (Mono's Invalidate(true) reaches the direct children only).
		/// </summary>
		protected override void OnParentEnabledChanged(EventArgs e)
		{
			// No base call is made, so the control does not take over the parent's enabled state;
			// it only repaints the whole subtree.
			Repaint(this);
		}

		/// <summary>
		/// Depth first, so every descendant gets invalidated, not just the direct children.
		/// </summary>
		private static void Repaint(Control control)
		{
			control.Invalidate();
			foreach (Control child in control.Controls)
				Repaint(child);
		}

		/// <summary>
		/// IsDisplayed is set before the event fires, so handlers that read it see the same value
		/// they are passed. A call with no argument marks the screen as not displayed.
		/// </summary>
		public void OnDisplay(bool isDisplayed = false)
		{
			IsDisplayed = isDisplayed;
			Displayed?.Invoke(this, isDisplayed);
		}

		protected void MapToolTips()
		{
			// Does nothing when the screen has no host yet. Each form element triggers a full
			// search of the control tree, so the cost grows with elements times controls.
			string methodName = "MapToolTips";

			try
			{
				if (SdiParent != null)
				{
					foreach (FormElement element in SdiParent.appObject.FormElementCollection.getFormElementsByParent(SecurityObjectID))
					{
						ApplyToolTipToControl(this.Controls, element);
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, methodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		#region Tooltip Methods
		/// <summary>
		/// Recurses depth first. A control whose name matches gets the element's text, and its own
		/// children are not searched. Every other control is searched recursively.
		/// </summary>
		private void ApplyToolTipToControl(System.Windows.Forms.Control.ControlCollection controlCollection, FormElement element)
		{
			string methodName = "ApplyToolTipToControl";

			try
			{
				//go through all the controls in the controlCollection looking for the element.Parent name
				foreach (Control control in controlCollection)
				{
					Type type = control.GetType();

					if (type == typeof(Tortara.Framework.Controls.NGroupBox) ||
						type == typeof(Tortara.Framework.Controls.NNicePanel) ||
						type == typeof(Tortara.Framework.Controls.NPanel))
					{
						// The handler is removed before it is added because this runs once per
						// form element. Without the removal, a panel would collect one
						// subscription per element and handle each mouse move that many times.
						control.MouseMove -= new MouseEventHandler(toolTip_MouseMoveHandler);
						control.MouseMove += new MouseEventHandler(toolTip_MouseMoveHandler);
					}


					// Names are compared exactly, so an element whose ControlName matches nothing
					// leaves every tooltip unchanged.
					if (control.Name == element.ControlName)
					{
						mainToolTip.SetToolTip(control, element.ToolTip);
					}
					else
					{
						ApplyToolTipToControl(control.Controls, element);
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, methodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		public bool LoadedForBatchSigning
		{
			get { return _loadedForBatchSigning; }
			set { _loadedForBatchSigning = value; }
		}

		private void toolTip_MouseMoveHandler(object sender, MouseEventArgs e)
		{
			string methodName = "toolTip_MouseMoveHandler";

			try
			{
				// The hit test looks only at the direct children of the panel or group box that
				// raised the event, not at deeper descendants.
				Control control = ((Control)sender).GetChildAtPoint(e.Location);

				if (control != null)
				{
					// Shows once per entry into a child. ToolTipIsShown becomes true even when the
					// text is empty, so no further lookups happen until the pointer leaves all
					// children.
					if (!ToolTipIsShown && control.Visible)
					{
						string toolTipText = mainToolTip.GetToolTip(control);

						// A child without tooltip text shows none (Mono's ToolTip would show an empty box there).
						if (toolTipText.Length > 0)
							mainToolTip.Show(toolTipText, control, (control.Width / 2), (control.Height / 2));
						ToolTipIsShown = true;
					}
				}
				else
				{
					// Runs when the pointer is over no child, and resets the flag so the next
					// child entered can show its tooltip.
					mainToolTip.Hide(this);
					ToolTipIsShown = false;
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				// Being an event handler, it reports errors through Error.Show instead of
				// rethrowing them into the message loop.
				Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
			}
			catch (Exception e2)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, e2));
			}

		}
		#endregion

		#region IDisposable Pattern

		protected override void Dispose(bool disposing)
		{
			string methodName = "Dispose";

			try
			{
				if (disposing)
				{
					// Undoes the subscription made in InitializeComponent. The loop below does the
					// same for the direct children only; deeper panels keep theirs until they are
					// disposed.
					this.MouseMove -= new MouseEventHandler(toolTip_MouseMoveHandler);

					// Every object in ayts is cast to Control, so a non-Control entry would throw
					// here and be wrapped.
					foreach (object textBoxControl in ayts)
					{
						((Control)textBoxControl).Dispose();
					}

					foreach (Control control in this.Controls)
					{
						control.MouseMove -= new MouseEventHandler(toolTip_MouseMoveHandler);
					}

					// The container owns the as-you-type checker, because it was created with
					// this.components as its container.
					if (components != null)
					{
						components.Dispose();
					}
					// Runs after the handlers are removed, and always before base.Dispose.
					DisposeControls(this.Controls);
				}

				base.Dispose(disposing);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, methodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		protected void DisposeControls(Control.ControlCollection controls)
		{
			string methodName = "DisposeControls";

			try
			{
				// A read-only collection is skipped entirely, and so is everything under it.
				if (!controls.IsReadOnly)
				{
					foreach (Control control in controls)
					{
						DisposeControl(control);
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, methodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}
		/// <summary>
		/// Children are disposed before their parent. A control that is already disposed is
		/// skipped, together with its subtree, so disposing one twice causes no error.
		/// </summary>
		protected void DisposeControl(Control control)
		{
			string methodName = "DisposeControl";

			try
			{
				if (!(control.IsDisposed) && !(control.Controls.IsReadOnly))
				{
					foreach (Control ctl in control.Controls)
					{
						this.DisposeControl(ctl);
					}
					control.Dispose();
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, methodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		#endregion

		public virtual void Display(params object[] arguments)
		{
			string methodName = "Display()";

			try
			{
				// The order matters: upsell states go first, then the per-element statuses, then
				// Show. That way the screen never appears with controls it should hide or disable.
				MapButtonsForUpsell(this);

				ApplyFormElementStatuses();

				this.Show();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, methodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// Does the same as the object overload. Calls that pass only strings bind to this
		/// overload.
		/// </summary>
		public virtual void Display(params string[] arguments)
		{
			string methodName = "Display()";

			try
			{
				MapButtonsForUpsell(this);
				ApplyFormElementStatuses();

				this.Show();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, methodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		protected void MapButtonsForUpsell(Control cont)
		{
			string methodName = "MapButtonsForUpsell";

			//loop here to do the upsell      
			try
			{
				// Handles direct children only. It recurses just into exact NPanel, NNicePanel and
				// NGroupBox types, so subclasses of those and other containers are not searched.
				foreach (Control ctl in cont.Controls)
				{
					Type t = ctl.GetType();

					if (t == typeof(Tortara.Framework.Controls.NPanel) ||
						t == typeof(Tortara.Framework.Controls.NNicePanel) ||
						t == typeof(Tortara.Framework.Controls.NGroupBox))
					{
						this.MapButtonsForUpsell(ctl);
					}
					else if (t == typeof(ToolStrip))
					{
						// Only a control whose type is exactly ToolStrip has its items checked,
						// and only items that are exactly NToolStripButton.
						foreach (ToolStripItem t2 in ((ToolStrip)ctl).Items)
						{
							if (t2.GetType() == typeof(Tortara.Framework.Controls.NToolStripButton))
							{
								// Buttons with a null or empty AssociatedMenuName keep their
								// state. Each remaining one is looked up as a menu upsell item
								// through SdiParent, which must therefore be set.
								if (((Tortara.Framework.Controls.NToolStripButton)t2).AssociatedMenuName != null && ((Tortara.Framework.Controls.NToolStripButton)t2).AssociatedMenuName != "")
								{
									//check the upsell collection
									if (SdiParent.appObject.UpsellItems[CommonEnumerators.UpsellItemTypes.enuMenu, ((Tortara.Framework.Controls.NToolStripButton)t2).AssociatedMenuName].Status == CommonEnumerators.UpsellItemStatus.enuDisabled)
									{
										// Disabled is tested first, so an item with that status is
										// disabled but stays visible.
										t2.Enabled = false;
									}
									else if (SdiParent.appObject.UpsellItems[CommonEnumerators.UpsellItemTypes.enuMenu, ((Tortara.Framework.Controls.NToolStripButton)t2).AssociatedMenuName].Status == CommonEnumerators.UpsellItemStatus.enuHidden)
									{
										t2.Visible = false;
									}
								}
							}
						}
					}

					else if (t == typeof(Tortara.Framework.Controls.NToolStripButton) || t == typeof(Tortara.Framework.Controls.NButton))
					{

						// Only NButton controls are changed in this branch.
						if (t != typeof(Tortara.Framework.Controls.NToolStripButton))
						{
							if (((Tortara.Framework.Controls.NButton)ctl).AssociatedMenuName != "" && ((Tortara.Framework.Controls.NButton)ctl).AssociatedMenuName != null)
							{
								if (SdiParent.appObject.UpsellItems[CommonEnumerators.UpsellItemTypes.enuMenu, ((Tortara.Framework.Controls.NButton)ctl).AssociatedMenuName].Status == CommonEnumerators.UpsellItemStatus.enuDisabled)
								{
									ctl.Enabled = false;
								}
								else if (SdiParent.appObject.UpsellItems[CommonEnumerators.UpsellItemTypes.enuMenu, ((Tortara.Framework.Controls.NButton)ctl).AssociatedMenuName].Status == CommonEnumerators.UpsellItemStatus.enuHidden)
								{
									ctl.Visible = false;
								}
							}
						}
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, methodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}

		}

		public virtual System.Windows.Forms.DialogResult DisplayDialog(string typeName, string docTitle, params string[] arguments)
		{
			string methodName = "DisplayDialog";

			try
			{
				// The base version only applies the statuses and returns DialogResult.None without
				// showing anything. Overrides supply the modal display.
				ApplyFormElementStatuses();
				return System.Windows.Forms.DialogResult.None;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, methodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// RefreshScreen can be overridden to implement code for refreshing the screen.
		/// Current examples include forms that DisplayChart in Dll ChartDisplay.  If its
		/// already loaded but a different variable is to be loaded we just call
		/// RefreshScreen
		/// </summary>
		public virtual void RefreshScreen()
		{
		}

		/// <summary>
		/// RefreshScreen overloaded version replaces [] of () with args passed in
		/// as objects
		/// </summary>
		public virtual void RefreshScreen(params object[] arguments)
		{
		}

		/// <summary>
		/// RefreshScreen overloaded version replaces [] of () with args passed in
		/// as strings
		/// </summary>
		public virtual void RefreshScreen(params string[] arguments)
		{
		}

		/// <summary>
		/// SearchDisplay works in a similar fashion to displaying a DisplayDialog to select
		/// a file.  That is the content of arguments remains unchanged after we shut down
		/// the form
		/// </summary>
		public virtual void SearchDisplay(bool RefreshDisplay, params object[] arguments)
		{
		}

		public virtual void Close(string key)
		{
			string methodName = "Close()";

			try
			{
				// Passes false, so only a tab whose key equals key exactly is hidden. No prompt is
				// shown.
				CloseAllTabs(key, false);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		public virtual void CloseAllTabs(string key, bool bCloseAll)
		{
			string methodName = "CloseAllTabs()";

			try
			{
				// Stops at the first tab that is handled. A tab matching key exactly is hidden
				// without any prompt, even when bCloseAll is true.
				foreach (DWDocumentWindow tab in SdiParent.dwManager.Documents)
				{
					if (tab.Key == key)
					{
						tab.Hide();
						break;
					}
					else if (bCloseAll)
					{
						// Keys are ';'-separated. Part 2 is emptied before the compare, so a tab
						// keyed "A;B;C;D" matches the key "A;B;;D". Keys with fewer than four
						// parts make this indexing throw, which reaches the caller wrapped.
						string[] match = tab.Key.Split(';');
						if (match[0] + ";" + match[1] + ";;" + match[3] == key)
						{
							// A true result keeps the tab open and ends the search.
							if (this.CancelClosePrompt())
							{
								break;
							}
							else
							{
								tab.Hide();
								break;
							}

						}
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		public virtual bool CancelClosePrompt()
		{
			string methodName = "ClosePrompt()";

			try
			{
				// The base never cancels. Overrides return true to keep the tab open.
				return false;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		public virtual void SpellCheck()
		{
			string methodName = "SpellCheck()";

			try
			{
				// The dialog's list is replaced on every call. Each element of ayts must be
				// assignable to TextBoxBase or ToArray throws. With no text boxes collected, the
				// dialog is not opened.
				rapidSpellDialog1.TextBoxBasesToCheck = (TextBoxBase[])ayts.ToArray(typeof(TextBoxBase));
				if (ayts.Count > 0)
				{
					rapidSpellDialog1.Check();
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		public virtual void LoadTextBoxArray()
		{
			string methodName = "LoadTextBoxArray()";

			try
			{
				ComClientInteropSupport c = new ComClientInteropSupport();
				c.Key = "YOUR_RAPIDSPELL_LICENSE_KEY";

				// The list is rebuilt from scratch, so text boxes that are now hidden or disabled
				// drop out.
				ayts.Clear();

				// The three spell components are disposed and created again on every call, and the
				// new as-you-type checker is added to this.components so that Dispose still
				// releases it.
				rapidSpellDialog1.Dispose();
				rapidSpellAsYouType1.Dispose();
				rapidSpellAYTDialogCoupler1.Dispose();

				//Rapidspell
				this.rapidSpellDialog1 = new RapidSpellDialog();
				this.rapidSpellAsYouType1 = new RapidSpellAsYouType(this.components);
				this.rapidSpellAYTDialogCoupler1 = new RapidSpellAYTDialogCoupler();

				//
				// rapidSpellDialog1
				//
				((RapidSpellChecker)rapidSpellDialog1.CheckerEngine).ShareDictionary = true;

				//
				// rapidSpellAsYouType1
				//
				this.rapidSpellAsYouType1.RapidSpellChecker.ShareDictionary = true;
				// Dictionary files are resolved under the application's startup folder, in a
				// Dictionary subfolder. Only the as-you-type checker is given these paths here.
				this.rapidSpellAsYouType1.UserDictionaryFile = Application.StartupPath + @"\Dictionary\solsaliodictionary.txt";
				this.rapidSpellAsYouType1.DictFilePath = Application.StartupPath + @"\Dictionary\DICT-EN-MED-Medical.dict";


				BuildTextboxControlsArray(this, ayts);

				// TextComponents is assigned only when boxes were found, so with none the checker
				// keeps its default components.
				if (ayts.Count > 0)
				{
					this.rapidSpellAsYouType1.TextComponents = (IAYTTextBox[])ayts.ToArray(typeof(IAYTTextBox));
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// Collects Tortara text boxes that are visible and enabled when the method runs, without
		/// looking inside them. Insert(0) stores them in reverse order of discovery: boxes found as
		/// A then B end up as [B, A].
		/// </summary>
		private void BuildTextboxControlsArray(Control Page, ArrayList ayts)
		{
			string methodName = "BuildTextboxControlsArray()";

			try
			{
				foreach (Control ctl in Page.Controls)
				{
					if (ctl is Tortara.Framework.Controls.TextBoxBase)
					{
						if (ctl.Visible == true && ctl.Enabled == true)
						{
							ayts.Insert(0, ctl);
						}
					}
					else
					{
						// Any other control that has children is searched recursively, whatever
						// its type.
						if (ctl.Controls.Count > 0)
						{
							BuildTextboxControlsArray(ctl, ayts);
						}
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// Public so screens can attach it to a text box's DoubleClick. It opens the box's full
		/// text in a TextZoom window, and errors are shown and tagged with "Main" instead of
		/// CLASS_NAME.
		/// </summary>
		public void TextBoxDoubleClick(object sender, System.EventArgs e)
		{
			string methodName = "TextBoxDoubleClick()";

			try
			{
				TextZoom tz = new TextZoom();

				tz.Display(((TextBoxBase)sender).Text.ToString(), "");
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push("Main", methodName);
				Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException("", "Main", methodName, se));
			}
			catch (Exception e2)
			{
				Error.Show(new TortaraException("", "Main", methodName, e2));
			}
		}


		#region Properties


		public bool IsSingleInstance
		{
			get { return _isSingleInstance; }
			set { _isSingleInstance = value; }
		}

		public bool NeedsRefreshing
		{
			get { return _needsRefreshing; }
			set { _needsRefreshing = value; }
		}

		public bool ShowInHistory
		{
			get { return _showInHistory; }
			set { _showInHistory = value; }
		}

		public bool IsActive
		{
			get { return _isActive; }
			set { _isActive = value; }
		}

		/// <summary>
		/// Throws if this control is not inside a form. If the parent form is exactly PopupDialog
		/// or OwnedForm, it returns that form's SdiParent. Any other non-null parent is cast to
		/// SdiForm, which throws for other form types. With no parent form it returns null.
		/// </summary>
		protected SdiForm SdiParent
		{
			get
			{
				if (this.ParentForm != null)
				{

					if (this.ParentForm.GetType() == typeof(Tortara.Framework.Forms.PopupDialog))
					{
						return ((PopupDialog)this.ParentForm).SdiParent;
					}
					else if (this.ParentForm.GetType() == typeof(Tortara.Framework.Forms.OwnedForm))
					{
						return ((OwnedForm)this.ParentForm).SdiParent;
					}
					else
					{
						return (SdiForm)this.ParentForm;
					}
				}
				else
				{
					return (SdiForm)this.ParentForm;
				}
			}
		}

		public int SecurityObjectID
		{
			get { return _securityObjectID; }
			// Setting the ID immediately re-evaluates every NButton against the new ID's
			// permissions. That needs SdiParent for every button function except Close, Normal and
			// Cancel, so set it after the screen is hosted.
			set { _securityObjectID = value; SetButtonState(this); }
		}

		/// <summary>
		/// SetButtonState loops thru all the controls in control and determines if a control
		/// is of type button.  Then we check the button state that has been assigned to the
		/// button and set the buttons state appropriately
		/// </summary>
		/// <param name="control"></param>
		protected virtual void SetButtonState(Control control)
		{
			string methodName = "SetButtonState";

			try
			{
				// Any control with children is treated as a container and recursed into. Only
				// childless controls whose runtime type is exactly NButton are tested as buttons.
				foreach (Control ctrl in control.Controls)
				{
					if (ctrl.HasChildren)
					{
						SetButtonState(ctrl);
					}
					else if (ctrl.GetType().ToString() == "Tortara.Framework.Controls.NButton")
					{
						switch (((Tortara.Framework.Controls.NButton)ctrl).ButtonFunction)
						{
							case Tortara.Framework.Controls.NButton.ButtonType.Close:
								ctrl.Enabled = checkSecurity("Close");
								break;

							case Tortara.Framework.Controls.NButton.ButtonType.Delete:
								ctrl.Enabled = checkSecurity("Delete");
								break;

							case Tortara.Framework.Controls.NButton.ButtonType.Edit:
								ctrl.Enabled = checkSecurity("Edit");
								break;

							case Tortara.Framework.Controls.NButton.ButtonType.New:
								// New buttons are mapped to the "Add" permission.
								ctrl.Enabled = checkSecurity("Add");
								break;

							case Tortara.Framework.Controls.NButton.ButtonType.Normal:
								ctrl.Enabled = checkSecurity("Normal");
								break;

							case Tortara.Framework.Controls.NButton.ButtonType.Print:
								ctrl.Enabled = checkSecurity("Print");
								break;

							case Tortara.Framework.Controls.NButton.ButtonType.Save:
								ctrl.Enabled = checkSecurity("Save");
								break;

							case Tortara.Framework.Controls.NButton.ButtonType.Cancel:
								// Cancel buttons keep whatever state they already have.
								ctrl.Enabled = ctrl.Enabled;
								break;

							default:
								break;
						}
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, methodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// We need to map the ButtonState enumerator to positive sounding security object names.  Then we need to display those
		/// controls that are enabled anyways
		/// </summary>
		protected bool checkSecurity(string type)
		{
			bool enabled = false;

			// Close and Normal are always enabled, and Save needs either the edit or the add
			// permission. Any string not listed, "None" included, gives false.
			switch (type)
			{
				case "Close":
					enabled = true;
					break;

				case "Delete":
					enabled = SdiParent.appObject.SecurityAccessCollection.HasDeletePermission((short)CommonEnumerators.SecurityAccessType.Object, _securityObjectID);
					break;

				case "Edit":
					enabled = SdiParent.appObject.SecurityAccessCollection.HasEditPermission((short)CommonEnumerators.SecurityAccessType.Object, _securityObjectID);
					break;

				case "Add":
					enabled = SdiParent.appObject.SecurityAccessCollection.HasAddPermission((short)CommonEnumerators.SecurityAccessType.Object, _securityObjectID);
					break;

				case "Print":
					enabled = SdiParent.appObject.SecurityAccessCollection.HasPrintPermission((short)CommonEnumerators.SecurityAccessType.Object, _securityObjectID);
					break;

				case "Save":
					enabled = (SdiParent.appObject.SecurityAccessCollection.HasEditPermission((short)CommonEnumerators.SecurityAccessType.Object, _securityObjectID) || SdiParent.appObject.SecurityAccessCollection.HasAddPermission((short)CommonEnumerators.SecurityAccessType.Object, SecurityObjectID));
					break;

				case "Normal":
					enabled = true;
					break;

				case "None":
					enabled = false;
					break;
		    }
		    
		    return enabled;
		}

		protected void ApplyFormElementStatuses()
		{
			string methodName = "ApplyFormElementStatuses";

			try
			{
				// Every element registered under this screen's ID is applied in turn to the whole
				// control tree.
				foreach (FormElement element in SdiParent.appObject.FormElementCollection.getFormElementsByParent(SecurityObjectID))
				{
					ApplyStatusToControl(this.Controls, element);
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, methodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		private void ApplyStatusToControl(System.Windows.Forms.Control.ControlCollection cons, FormElement element)
		{
			string methodName = "ApplyStatusToControl";

			try
			{
				foreach (Control control in cons)
				{
					Type type = control.GetType();

					// A matching control's children are not searched. Elements with a status other
					// than hidden or disabled change nothing.
					if (control.Name == element.ControlName)
					{
						//this is the one
						if (element.ItemStatus == CommonEnumerators.UpsellItemStatus.enuHidden)
						{
							//first make the label invisible if linked
							Tortara.Framework.Controls.ITortaraControlBase tortaraControl = control as Tortara.Framework.Controls.ITortaraControlBase;
							// Hiding also hides a linked label, so no orphaned caption is left on
							// screen.
							if (tortaraControl != null && tortaraControl.AssociatedLabel != null)
							{
								tortaraControl.AssociatedLabel.Visible = false;
							}

							control.Visible = false;
						}
						else if (element.ItemStatus == CommonEnumerators.UpsellItemStatus.enuDisabled)
						{
							control.Enabled = false;
						}
					}
					else if (type == typeof(Tortara.Framework.Controls.NGroupBox) ||
						type == typeof(Tortara.Framework.Controls.NPanel) ||
						type == typeof(Tortara.Framework.Controls.NNicePanel) ||
						type == typeof(Tortara.Framework.Controls.NTabControl) ||
						type == typeof(Tortara.Framework.Controls.NTabPage) ||
						type == typeof(Tortara.Framework.Controls.NTabPageCollection) ||
						type == typeof(TabControl.ControlCollection) ||
						type == typeof(TabPage) ||
						type == typeof(Control.ControlCollection) ||
						type == typeof(TabPage.TabPageControlCollection) ||
						type == typeof(Control.ControlCollection))
					{
						this.ApplyStatusToControl(control.Controls, element);
					}
					else if (type == typeof(ToolStrip))
					{
						this.ApplyStatusToToolStrip(((ToolStrip)control).Items, element);
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, methodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		private void ApplyStatusToToolStrip(ToolStripItemCollection controlCollection, FormElement element)
		{
			string methodName = "ApplyStatusToToolStrip";

			try
			{
				// Only the strip's top-level items are compared; the dropdown children of an item
				// are not searched.
				foreach (ToolStripItem control in controlCollection)
				{
					if (control.Name == element.ControlName)
					{
						if (element.ItemStatus == CommonEnumerators.UpsellItemStatus.enuHidden)
						{
							control.Visible = false;
						}
						else if (element.ItemStatus == CommonEnumerators.UpsellItemStatus.enuDisabled)
						{
							control.Enabled = false;
						}
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, methodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// The stored status wins over the caller's request. If an element for the control is
		/// hidden, visible is ignored. If no element names the control, nothing changes at all, not
		/// even when visible is true.
		/// </summary>
		public void SetControlVisibility(Control control, bool visible)
		{
			string methodName = "SetControlVisibility";

			try
			{
				foreach (FormElement element in SdiParent.appObject.FormElementCollection.getFormElementsByParent(SecurityObjectID))
				{
					if (element.ControlName == control.Name)
					{
						if (element.ItemStatus == CommonEnumerators.UpsellItemStatus.enuHidden)
						{
							control.Visible = false;
							// Only the first element with a matching name is used.
							break;
						}
						else
						{
							control.Visible = visible;
							break;
						}
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, methodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// Works like SetControlVisibility for the enabled state. A disabled element keeps the
		/// control disabled, and a control with no element is left as it is.
		/// </summary>
		public void SetControlEnabledState(Control control, bool isEnabled)
		{
			string methodName = "SetControlVisibility";

			try
			{
				foreach (FormElement element in SdiParent.appObject.FormElementCollection.getFormElementsByParent(SecurityObjectID))
				{
					if (element.ControlName == control.Name)
					{
						if (element.ItemStatus == CommonEnumerators.UpsellItemStatus.enuDisabled)
						{
							control.Enabled = false;
							break;
						}
						else
						{
							control.Enabled = isEnabled;
							break;
						}
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, methodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		#endregion Properties

		public void OwnedFormClosed()
		{
			this.OwnedForm = null;
		}

		public bool IsLockableForm
		{
			get { return _IsLockableForm; }
			set { _IsLockableForm = value; }
		}

		public bool IsUnlockable
		{
			get { return _IsUnlockable; }
			set
			{
				_IsUnlockable = value;
				// Tells the host that lock state changed. The notice is skipped when the screen
				// has no host yet.
				if (SdiParent != null) SdiParent.OnActiveDocChanged();
			}
		}

		public bool IsLocked
		{
			get { return _IsLocked; }
			set
			{
				_IsLocked = value;
				// Like IsUnlockable, each assignment triggers OnActiveDocChanged on the host, even
				// when the value is unchanged.
				if (SdiParent != null) SdiParent.OnActiveDocChanged();
			}
		}

		public bool WasLocked
		{
			get { return _WasLocked; }
			set { _WasLocked = value; }
		}

		public string PartialHelpURL
		{
			get { return _partialHelpURL; }
			set { _partialHelpURL = value; }
		}

		public string HelpCaption
		{
			get { return _helpCaption; }
			set { _helpCaption = value; }
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.rapidSpellDialog1 = new Keyoti.RapidSpell.RapidSpellDialog();
			this.rapidSpellAsYouType1 = new Keyoti.RapidSpell.RapidSpellAsYouType(this.components);
			this.rapidSpellAYTDialogCoupler1 = new Keyoti.RapidSpell.RapidSpellAYTDialogCoupler();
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
			this.rapidSpellAsYouType1.UnderlineStyle = Keyoti.RapidSpell.UnderlineStyle.Dash;
			this.rapidSpellAsYouType1.UpdateAllTextBoxes = true;
			this.rapidSpellAsYouType1.UserDictionaryFile = null;
			this.rapidSpellAsYouType1.V2Parser = true;
			// 
			// rapidSpellAYTDialogCoupler1
			// 
			this.rapidSpellAYTDialogCoupler1.RapidSpellAsYouType = this.rapidSpellAsYouType1;
			this.rapidSpellAYTDialogCoupler1.RapidSpellDialog = this.rapidSpellDialog1;
			// 
			// SdiChildDoc
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Name = "SdiChildDoc";
			this.Size = new System.Drawing.Size(788, 494);
			this.MouseMove += new MouseEventHandler(toolTip_MouseMoveHandler);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

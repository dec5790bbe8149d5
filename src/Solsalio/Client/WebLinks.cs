/*
 * Shows the web links held on the application object in a list view and opens the chosen one in a
 * web view tab through MainSDIForm.ShowDoc. Display fills the list. The Open button and a
 * double-click both go through btnOpen_Click to OpenSelectedLink, which shows its errors instead
 * of throwing them.
 */
using System;
using System.Windows.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;

namespace Solsalio.Client
{
	/// <summary>
	/// The "Web Links" screen (menu mnuWebLinks): the user's and the system's web links, the same
	/// list App reads at log-on for the links side bar. Opening a link shows its page in a web
	/// view tab, as the side bar does.
	/// </summary>
	public class WebLinks : MethCenteredSDIChildDoc
	{
		/// <summary>
		/// Used both as the class name in error call stacks and as the form's Name in
		/// InitializeComponent.
		/// </summary>
		private const string CLASS_NAME = "WebLinks";

		private ListView lvwLinks;
		private ColumnHeader colDescription;
		private ColumnHeader colURL;
		private NButton btnOpen;

		public WebLinks()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The arguments are ignored. Errors from FillLinks go back to the caller: a
		/// TortaraException gets this frame pushed, and any other error is wrapped.
		/// </summary>
		public override void Display(params object[] arguments)
		{
			string METHOD_NAME = "Display";
			try
			{
				FillLinks();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		public override void Display(params string[] arguments)
		{
			// Typing the array as object[] makes the next call pick the object[] overload, not
			// this one again.
			object[] args = arguments;
			Display(args);
		}

		/// <summary>
		/// Lists the links that have a URL, as the side bar does.
		/// </summary>
		private void FillLinks()
		{
			// Clearing first means a second Display call rebuilds the rows instead of appending
			// duplicates.
			lvwLinks.Items.Clear();
			WebLinkItemCollection links = MainSDIForm.appObject.WebLinks;
			if (links == null)
				return;

			foreach (WebLinkItem item in links)
			{
				if (string.IsNullOrEmpty(item.URL))
					continue;

				ListViewItem row = new ListViewItem(item.LinkDescription);
				row.SubItems.Add(item.URL);
				// The row keeps its WebLinkItem, so OpenSelectedLink reads the description and URL
				// back without a lookup.
				row.Tag = item;
				lvwLinks.Items.Add(row);
			}
			// If every link lacks a URL, no rows are added and Open is disabled.
			btnOpen.Enabled = lvwLinks.Items.Count > 0;
		}

		private void OpenSelectedLink()
		{
			// MultiSelect is off, so at most one row is selected; with none selected, nothing
			// happens.
			if (lvwLinks.SelectedItems.Count == 0)
				return;

			WebLinkItem item = (WebLinkItem)lvwLinks.SelectedItems[0].Tag;
			MainSDIForm.ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", item.LinkDescription, null, "0", false, new string[] { item.URL });
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnOpen_Click";
			try
			{
				OpenSelectedLink();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// A double-click reuses the button handler, so both paths share its error reporting.
		/// </summary>
		private void lvwLinks_DoubleClick(object sender, EventArgs e)
		{
			btnOpen_Click(sender, e);
		}

		private void InitializeComponent()
		{
			this.lvwLinks = new ListView();
			this.colDescription = new ColumnHeader();
			this.colURL = new ColumnHeader();
			this.btnOpen = new NButton();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.lvwLinks);
			this.pnlMain.Controls.Add(this.btnOpen);
			// 
			// lvwLinks
			// 
			this.lvwLinks.Columns.AddRange(new ColumnHeader[] { this.colDescription, this.colURL });
			this.lvwLinks.Dock = DockStyle.Fill;
			this.lvwLinks.FullRowSelect = true;
			this.lvwLinks.HideSelection = false;
			this.lvwLinks.MultiSelect = false;
			this.lvwLinks.Name = "lvwLinks";
			this.lvwLinks.TabIndex = 0;
			this.lvwLinks.View = View.Details;
			this.lvwLinks.DoubleClick += new EventHandler(this.lvwLinks_DoubleClick);
			// 
			// colDescription
			// 
			this.colDescription.Text = "Description";
			this.colDescription.Width = 250;
			// 
			// colURL
			// 
			this.colURL.Text = "Address";
			this.colURL.Width = 400;
			// 
			// btnOpen
			// 
			this.btnOpen.Dock = DockStyle.Bottom;
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(75, 28);
			this.btnOpen.TabIndex = 1;
			this.btnOpen.Text = "Open";
			this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
			// 
			// WebLinks
			// 
			this.Name = CLASS_NAME;
			this.Text = "Web Links";
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

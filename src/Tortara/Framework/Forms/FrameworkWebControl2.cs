/*
 * Hosts a WebView2 control in an SDI child document and loads either a URL or a string of HTML
 * into it. Display takes the target as its first argument, and mapArguments sets IsHtml when the
 * second argument is "html". initForm then applies the toolbar properties and fills the URL box.
 * The async Navigate chooses between setting Source and calling NavigateToString. The toolbar is
 * hidden by mapArguments in both cases, and the four toolbar properties keep their false defaults
 * because nothing here sets them from the arguments.
 */
using Microsoft.Data.SqlClient;

using Microsoft.Web.WebView2.WinForms;

using Tortara.Framework.App.Resource;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;

using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Child document that hosts a web page or HTML content in a WebView2 control.
	/// </summary>
	public class FrameworkWebControl2 : SdiChildDoc
	{
		#region Private variables

		/// <summary>
		/// Recorded with each method name in TortaraException call stacks when errors pass through
		/// this class.
		/// </summary>
		private string CLASS_NAME = "FrameworkWebControl2";

		private System.ComponentModel.Container components;

		private bool assessmentInProgress = false;
		/// <summary>
		/// Holds the first Display argument, which is either an absolute URL or raw HTML, depending
		/// on IsHtml.
		/// </summary>
		private string targetUriOrHtml;
		private string strActionType = "";
		private bool formNeedsLocking=true;
		#endregion

		#region Main Constructor
		public FrameworkWebControl2()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Main Accessors

		/// <summary>
		/// CanChangeURL
		/// </summary>
		public bool CanChangeURL { get; set; } = false;

		/// <summary>
		/// URLVisible
		/// </summary>
		public bool URLVisible { get; set; } = false;

		/// <summary>
		/// RefreshVisible
		/// </summary>
		public bool RefreshVisible {get; set;} = false;

		/// <summary>
		/// PrintVisible
		/// </summary>
		public bool PrintVisible { get; set; } = false;

		/// <summary>
		/// IsHtml
		/// true: string will be navigated via webview.NavigateToString
		/// false: webview.Navigate(new Uri())
		/// </summary>
		public bool IsHtml { get; set; } = false;

		#endregion	


		#region dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}			
			}
			base.Dispose( disposing );
		}
		#endregion


		#region Display(string[] arguments)
		/// <summary>
		/// Display
		/// This method displays the web page or HTML content.
		/// </summary>
		public override void Display(params string[] arguments) 
		{
			string METHOD_NAME = "Display()";
			
			  
			try
			{ 
				this.Show();

				// The first argument is always the target. An empty array throws here, and the
				// error is wrapped below.
				targetUriOrHtml = arguments[0].ToString();
				String[] ArgumentsForm = arguments;
				// mapArguments must run before initForm and Navigate, because both branch on the
				// IsHtml value it sets.
				mapArguments(ArgumentsForm);

                initForm(targetUriOrHtml);                
                // Navigate runs synchronously up to its first await. In URL mode it has already
                // set Source when it returns; in HTML mode it returns while WebView2 is still
                // initializing.
                Task navigation = Navigate(targetUriOrHtml);
                // Only a task that has already faulted on return is rethrown here, for example a
                // malformed URI in URL mode, so it is wrapped like other errors. A failure after
                // the await in HTML mode is not observed by Display.
                if (navigation.IsFaulted) navigation.GetAwaiter().GetResult();
            }
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw exc;
			}
			catch(SqlException exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,exc);
			}
			catch (System.Exception exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,exc);
			}
			
		}
		#endregion


		#region Display(object[] arguments)
		/// <summary>
		/// Display
		/// This method displays the web page or HTML content.
		/// </summary>
		public override void Display(params object[] arguments) 
		{
			string METHOD_NAME = "Display()";
		
			
			try
			{ 
				this.Show();
					
				targetUriOrHtml = arguments[0].ToString();
				mapArguments(arguments);

                initForm(targetUriOrHtml);
                Task navigation = Navigate(targetUriOrHtml);
                // Same check for an already faulted task as in the string overload, so an early
                // navigation error is wrapped in a TortaraException.
                if (navigation.IsFaulted) navigation.GetAwaiter().GetResult();
            }
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw exc;
			}
			catch(SqlException exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,exc);
			}
			catch (System.Exception exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,exc);
			}
			
		}
		#endregion


		#region mapArguments
		/// <summary>
		/// I will map the arguments.
		/// </summary>
		private void mapArguments(params object[] arguments)
		{
			string METHOD_NAME="mapArguments";
			try
			{
				// The second argument is compared after ToLower, so "html", "HTML" and "Html" all
				// select HTML mode. Any other value, or no second argument, leaves IsHtml as it
				// was. A null second argument makes ToString throw, and that error is wrapped
				// below.
				if(arguments.Length > 1 && arguments[1].ToString().ToLower() == "html")
				{
					IsHtml = true;                    
                    this.toolStrip1.Visible = false;
                }
				else
				{
					this.toolStrip1.Visible = false;
				}
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw exc;
			}
			catch(SqlException exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,exc);
			}
			catch (System.Exception exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,exc);
			}
			
		}
		#endregion


		#region Init Form

		/// <summary>
		/// InitForm
		/// </summary>
		private void initForm(string startingURL)
		{
			string METHOD_NAME="initForm";
			try
			{
				// Each property maps directly onto toolbar items: the label and combo box, the
				// Refresh and Print buttons, and whether the combo box accepts typing.
				if(URLVisible == true)
				{
					this.tslblURL.Visible = true;
					this.tsCboURL.Visible = true;
				}
				else
				{
					this.tslblURL.Visible = false;
					this.tsCboURL.Visible = false;
				}

				if(RefreshVisible == true)
				{
					this.tsbtnRefresh.Visible = true;
				}
				else
				{
					this.tsbtnRefresh.Visible = false;;
				}
				if(PrintVisible == true)
				{
					this.tsbtnPrint.Visible = true;
				}
				else
				{
					this.tsbtnPrint.Visible = false;;
				}
				if(CanChangeURL == true)
				{
					this.tsCboURL.Enabled = true;
				}
				else
				{
					this.tsCboURL.Enabled = false;
				}

				// Now set the icons on the toolbar to use the current resources
				this.tsbtnRefresh.Image = ResourceManagment.GetImage("smallrefresh");
				// These resource images replace the images set in InitializeComponent.
				this.tsbtnPrint.Image = ResourceManagment.GetIcon("Print_All_Labels").ToBitmap();
                // In HTML mode the box shows a fixed message instead of the target, so raw markup
                // never appears as the URL.
                if (!IsHtml)
                {
                    this.tsCboURL.Text = startingURL;
                }
                else
                {
					tsCboURL.Text = "Loading from HTML.";
                }
            }
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw exc;
			}
			catch(SqlException exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,exc);
			}
			catch (System.Exception exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,exc);
			}
		}
		#endregion

		#region Navigate
		public async Task Navigate(string target) {
			if (!IsHtml)
			{
				// Setting Source needs an absolute URI. A relative or malformed string makes the
				// Uri constructor throw before any await, so the returned task is already faulted.
				this.webBrowser.Source = new Uri(target);
			} else
            {
				// In HTML mode, Source is first set to a fixed URL, and the await then waits for
				// CoreWebView2 to be ready, because NavigateToString needs an initialized core.
				// The HTML string then replaces that page.
				this.webBrowser.Source = new Uri("https://portal.example/");
				await this.webBrowser.EnsureCoreWebView2Async(null);
				this.webBrowser.NavigateToString(target);
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the same layout as the WebBrowser version, with a WebView2 filling the lower
		/// panel. The fill panel is added before the top-docked toolbar panel.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameworkWebControl2));
			nPanel1 = new NPanel();
			toolStrip1 = new ToolStrip();
			tslblURL = new ToolStripLabel();
			tsCboURL = new ToolStripComboBox();
			tsbtnRefresh = new ToolStripButton();
			tsbtnPrint = new ToolStripButton();
			nPanel2 = new NPanel();
			webBrowser = new WebView2();
			nPanel1.SuspendLayout();
			toolStrip1.SuspendLayout();
			nPanel2.SuspendLayout();
			SuspendLayout();
			// 
			// nPanel1
			// 
			nPanel1.BackColor = Color.Transparent;
			nPanel1.CanGrowHorizontally = false;
			nPanel1.CanGrowVertically = false;
			nPanel1.Controls.Add(toolStrip1);
			nPanel1.Dock = DockStyle.Top;
			nPanel1.FixedHeight = 0D;
			nPanel1.FixedWidth = 0D;
			nPanel1.HeightFactor = 1D;
			nPanel1.Location = new Point(0, 0);
			nPanel1.Name = "nPanel1";
			nPanel1.Size = new Size(722, 28);
			nPanel1.TabIndex = 4;
			nPanel1.WidthFactor = 1D;
			// 
			// toolStrip1
			// 
			toolStrip1.Items.AddRange(new ToolStripItem[] {
            tslblURL,
            tsCboURL,
            tsbtnRefresh,
            tsbtnPrint});
			toolStrip1.Location = new Point(0, 0);
			toolStrip1.Name = "toolStrip1";
			toolStrip1.Size = new Size(722, 25);
			toolStrip1.TabIndex = 3;
			toolStrip1.Text = "toolStrip1";
			// 
			// tslblURL
			// 
			tslblURL.Name = "tslblURL";
			tslblURL.Size = new Size(31, 22);
			tslblURL.Text = "URL:";
			// 
			// tsCboURL
			// 
			tsCboURL.Name = "tsCboURL";
			tsCboURL.Size = new Size(250, 25);
			tsCboURL.KeyPress += new KeyPressEventHandler(tsCboURL_KeyPress);
			// 
			// tsbtnRefresh
			// 
			tsbtnRefresh.Image = (Image)resources.GetObject("tsbtnRefresh.Image");
			tsbtnRefresh.ImageTransparentColor = Color.Magenta;
			tsbtnRefresh.Name = "tsbtnRefresh";
			tsbtnRefresh.Size = new Size(66, 22);
			tsbtnRefresh.Text = "Refresh";
			tsbtnRefresh.Click += new EventHandler(tsbtnRefresh_Click);
			// 
			// tsbtnPrint
			// 
			tsbtnPrint.Image = (Image)resources.GetObject("tsbtnPrint.Image");
			tsbtnPrint.ImageTransparentColor = Color.Magenta;
			tsbtnPrint.Name = "tsbtnPrint";
			tsbtnPrint.Size = new Size(52, 22);
			tsbtnPrint.Text = "Print";
			tsbtnPrint.Click += new EventHandler(tsbtnPrint_Click);
			// 
			// nPanel2
			// 
			nPanel2.BackColor = Color.Transparent;
			nPanel2.CanGrowHorizontally = false;
			nPanel2.CanGrowVertically = false;
			nPanel2.Controls.Add(webBrowser);
			nPanel2.Dock = DockStyle.Fill;
			nPanel2.FixedHeight = 0D;
			nPanel2.FixedWidth = 0D;
			nPanel2.HeightFactor = 1D;
			nPanel2.Location = new Point(0, 28);
			nPanel2.Name = "nPanel2";
			nPanel2.Size = new Size(722, 472);
			nPanel2.TabIndex = 5;
			nPanel2.WidthFactor = 1D;
			// 
			// webBrowser
			// 
			webBrowser.Dock = DockStyle.Fill;
			webBrowser.Location = new Point(0, 0);
			webBrowser.MinimumSize = new Size(20, 20);
			webBrowser.Name = "webBrowser";
			webBrowser.Size = new Size(722, 472);
			webBrowser.TabIndex = 4;
			// 
			// FrameworkWebControl2
			// 
			Controls.Add(nPanel2);
			Controls.Add(nPanel1);
			Name = "FrameworkWebControl2";
			Size = new Size(722, 500);
			nPanel1.ResumeLayout(false);
			nPanel1.PerformLayout();
			toolStrip1.ResumeLayout(false);
			toolStrip1.PerformLayout();
			nPanel2.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion


		#region RefreshScreen
		/// <summary>
		/// RefreshScreen
		/// This method is used to refresh the screen dynamically, and should contain
		/// all the code necessary to refresh the screen for all users.
		/// </summary>
		public override void RefreshScreen()
		{
			try
			{
				// Always call the base method
				base.RefreshScreen();
			}
			catch (System.Exception exc)
			{
				// Errors from the base refresh are shown in a message box with the exception's
				// message and source, rather than rethrown.
				MessageBox.Show(exc.Message,exc.Source);
			}
		}
		#endregion
		
		#region Event Handlers

		/// <summary>
		/// tsbtnRefresh_Click
		/// </summary>
		private void tsbtnRefresh_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME="tsbtnRefresh_Click";
			
			try
			{
				this.webBrowser.Refresh();
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(exc);
			}
			catch (SqlException exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,exc));
			}
			catch (System.Exception exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,exc));
			}
		}

		/// <summary>
		/// tsbtnPrint_Click
		/// </summary>
		private void tsbtnPrint_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME="tsbtnPrint_Click";
			
			try
			{
				// Print only shows a message box; nothing is passed to the WebView2.
				MessageBox.Show("This functionality is not currently available.");
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(exc);
			}
			catch (SqlException exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,exc));
			}
			catch (System.Exception exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,exc));
			}
		}

		/// <summary>
		/// tsCboURL_TextChanged
		/// </summary>
		private void tsCboURL_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// tsCboURL_KeyPress
		/// </summary>
		private void tsCboURL_KeyPress(object sender, KeyPressEventArgs e)
		{
			string METHOD_NAME="tsCboURL_KeyPress";
			
			try
			{
				// Character 13 is the Enter key, so only Enter triggers navigation from the URL
				// box.
				if (e.KeyChar == (char)13)
				{
					// Assigning Source navigates to the typed absolute URI. Invalid text throws in
					// the Uri constructor, and the error is shown through Error.Show instead of
					// being propagated.
					webBrowser.Source = new System.Uri(this.tsCboURL.Text);
				}
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(exc);
			}
			catch (SqlException exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,exc));
			}
			catch (System.Exception exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,exc));
			}
		}

		#endregion

		private NPanel nPanel1;
		private ToolStrip toolStrip1;
		private ToolStripLabel tslblURL;
		private ToolStripComboBox tsCboURL;
		private ToolStripButton tsbtnRefresh;
		private ToolStripButton tsbtnPrint;
		private NPanel nPanel2;
		/// <summary>
		/// Created in InitializeComponent and docked to fill nPanel2. Navigate and the URL box
		/// handler both set its Source.
		/// </summary>
		private WebView2 webBrowser;
	}
}

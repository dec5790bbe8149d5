/*
 * Hosts a WinForms WebBrowser inside an SDI child document, above which sits an optional toolbar
 * with a URL box, a Refresh button and a Print button. A caller passes the start URL as the first
 * Display argument and may pass four flags after it. mapArguments stores the flags, initForm turns
 * them into toolbar visibility and enablement, and Navigate then loads the URL. Errors during
 * setup are rethrown as TortaraException with this class and method added to its call stack. The
 * toolbar handlers show errors through Error.Show instead of rethrowing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;

using Tortara.Framework.App.Resource;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;

using Tortara.Framework.Controls;

namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Child document that hosts a web page.
	/// </summary>
	public class FrameworkWebControl : SdiChildDoc
	{

		#region Private variables

		/// <summary>
		/// Recorded with each method name in TortaraException call stacks, so an error shows which
		/// methods of this class it passed through.
		/// </summary>
		private string CLASS_NAME = "FrameworkWebControl";
		private System.ComponentModel.Container components;

		/// <summary>
		/// Backing fields for the four toolbar flags. They start false and change only through the
		/// properties, which mapArguments sets from the Display arguments.
		/// </summary>
		private bool _canChangeURL;
		private bool _urlVisible;
		private bool _refreshVisible;
		private bool _printVisible;
		private bool assessmentInProgress;
		private string startingURL;
		private string strActionType = "";
		private bool formNeedsLocking = true;
		#endregion

		#region Main Constructor
		public FrameworkWebControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Stops the browser from showing script error dialogs, so faults in the hosted page do
			// not interrupt the user.
			webBrowser.ScriptErrorsSuppressed = true;
		}
		#endregion

		#region Main Accessors

		/// <summary>
		/// CanChangeURL
		/// </summary>
		public bool CanChangeURL
		{
			set
			{
				_canChangeURL = value;
			}
			get
			{
				return _canChangeURL;
			}
		}

		/// <summary>
		/// URLVisible
		/// </summary>
		public bool URLVisible
		{
			set
			{
				_urlVisible = value;
			}
			get
			{
				return _urlVisible;
			}
		}
		/// <summary>
		/// RefreshVisible
		/// </summary>
		public bool RefreshVisible
		{
			set
			{
				_refreshVisible = value;
			}
			get
			{
				return _refreshVisible;
			}
		}
		/// <summary>
		/// PrintVisible
		/// </summary>
		public bool PrintVisible
		{
			set
			{
				_printVisible = value;
			}
			get
			{
				return _printVisible;
			}
		}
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
		/// This method displays the web page.
		/// </summary>
		public override void Display(params string[] arguments) 
		{
			string METHOD_NAME = "Display()";
			
			  
			try
			{ 
				// The form is shown before the arguments are read, so an empty argument array
				// still shows the form before the index failure is wrapped and thrown.
				this.Show();

				// The first argument is always the starting URL, and initForm also places it in
				// the URL box.
				startingURL = arguments[0].ToString();
				String[] ArgumentsForm = arguments;
				// The string array is passed on as the object array that mapArguments expects.
				// This call must come before initForm, because initForm reads the flags it sets.
				mapArguments(ArgumentsForm);

				initForm(startingURL);

				Navigate(startingURL);
			}
			catch (TortaraException exc)
			{
				// A TortaraException from a deeper call keeps its identity and gains this frame,
				// so its call stack lists every method it passed through.
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw exc;
			}
			catch(SqlException exc)
			{
				// SQL errors and other errors are wrapped with an empty message, and this class
				// and method are recorded as their origin.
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
		/// This method displays the web page.
		/// </summary>
		public override void Display(params object[] arguments) 
		{
			string METHOD_NAME = "Display()";
		
			
			try
			{ 
				this.Show();
					
				startingURL = arguments[0].ToString();
				// Follows the same order as the string overload: flags first, then the toolbar,
				// then navigation.
				mapArguments(arguments);

				initForm(startingURL);
								
				Navigate(startingURL);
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
				// With only a URL, the flags stay false and the whole toolbar is hidden. With more
				// arguments, indices 1 to 4 are read in order as CanChangeURL, URLVisible,
				// RefreshVisible and PrintVisible. For example, (url, "true", "false", "true",
				// "false") gives an enabled but hidden URL box and a visible Refresh button only.
				// Convert.ToBoolean accepts bool values or "true"/"false" strings.
				if(arguments.Length > 1)
				{
					CanChangeURL = Convert.ToBoolean(arguments[1]);
					URLVisible = Convert.ToBoolean(arguments[2]);
					RefreshVisible = Convert.ToBoolean(arguments[3]);
					PrintVisible = Convert.ToBoolean(arguments[4]);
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
				// Each flag maps directly onto toolbar items. URLVisible shows both the label and
				// the combo box, RefreshVisible and PrintVisible show their buttons, and
				// CanChangeURL lets the user type in the combo box.
				if(_urlVisible == true)
				{
					this.tslblURL.Visible = true;
					this.tsCboURL.Visible = true;
				}
				else
				{
					this.tslblURL.Visible = false;;
					this.tsCboURL.Visible = false;
				}

				if(_refreshVisible == true)
				{
					this.tsbtnRefresh.Visible = true;
				}
				else
				{
					this.tsbtnRefresh.Visible = false;;
				}
				if(_printVisible == true)
				{
					this.tsbtnPrint.Visible = true;
				}
				else
				{
					this.tsbtnPrint.Visible = false;;
				}
				if(_canChangeURL == true)
				{
					this.tsCboURL.Enabled = true;
				}
				else
				{
					this.tsCboURL.Enabled = false;
				}

				// Now set the icons on the toolbar to use the current resources
				this.tsbtnRefresh.Image = ResourceManagment.GetImage("smallrefresh");
				// Each time initForm runs, these resource images replace the images set in
				// InitializeComponent.
				this.tsbtnPrint.Image = ResourceManagment.GetIcon("Print_All_Labels").ToBitmap();
				this.tsCboURL.Text = startingURL;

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
		public void Navigate(string URL) {
			// The WebBrowser starts navigation asynchronously, so this returns before the page has
			// loaded.
			this.webBrowser.Navigate(URL);
		}
		#endregion


		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the layout: a 28-pixel panel docked to the top holds the toolbar, and a
		/// fill-docked panel holds the browser. The fill panel is added first so that docking gives
		/// the top panel its space before the fill panel takes the rest.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameworkWebControl));
			nPanel1 = new NPanel();
			toolStrip1 = new ToolStrip();
			tslblURL = new ToolStripLabel();
			tsCboURL = new ToolStripComboBox();
			tsbtnRefresh = new ToolStripButton();
			tsbtnPrint = new ToolStripButton();
			nPanel2 = new NPanel();
			webBrowser = new System.Windows.Forms.WebBrowser();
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
			// FrameworkWebControl
			// 
			Controls.Add(nPanel2);
			Controls.Add(nPanel1);
			Name = "FrameworkWebControl";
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
				// Reloads the current page. Because this runs from a toolbar click, errors are
				// shown to the user rather than propagated.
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
				// Prints the current document through the WebBrowser's own print path, using its
				// current page settings.
				this.webBrowser.Print();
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
		private void tsCboURL_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			string METHOD_NAME="tsCboURL_KeyPress";
			
			try
			{
				// Character 13 is the Enter key, so typing only edits the box and pressing Enter
				// navigates.
				if (e.KeyChar == (char)13)
				{
					// The text must be an absolute URI. Anything else makes System.Uri throw, and
					// that error is shown through Error.Show.
					webBrowser.Url= new System.Uri(this.tsCboURL.Text);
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
		/// Created in InitializeComponent and docked to fill nPanel2. Navigate and the toolbar
		/// handlers both act on this control.
		/// </summary>
		private System.Windows.Forms.WebBrowser webBrowser;
	}
}

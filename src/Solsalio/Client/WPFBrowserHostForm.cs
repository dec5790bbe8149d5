/*
 * Hosts a WPF browser control inside a WinForms child document that fills the form and shows raw
 * HTML. HTML can be given to the constructor or later through Display or NavigateToString. Each of
 * these stores the HTML and rebuilds the browser. Failures get this class and method added to
 * their call stack, or are wrapped in a TortaraException, and are rethrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Solsalio.Client.WPF;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;

namespace Solsalio.Client
{
	public class WPFBrowserHostForm : PriroNixChildDoc
	{
		private const string CLASS_NAME = "WPFBrowserHostForm";

		public string RawHTML { get; set; }

		private System.Windows.Forms.Integration.ElementHost elementHost1;

		/// <summary>
		/// Builds the designer controls first, because InitForm assigns to elementHost1.
		/// </summary>
		public WPFBrowserHostForm(string rawHTML)
		{
			InitializeComponent();

			this.RawHTML = rawHTML;

			this.InitForm();
		}

		/// <summary>
		/// Leaves the host empty until Display or NavigateToString supplies HTML.
		/// </summary>
		public WPFBrowserHostForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The object-array overload does nothing; only the string overload loads HTML.
		/// </summary>
		public override void Display(params object[] arguments)
		{
		}

		/// <summary>
		/// Only the first argument is used as the HTML; an empty array throws and is rethrown
		/// wrapped in a TortaraException.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string METHOD = "Display";

			try
			{
				NavigateToString(arguments[0]);
			}

			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD);
				throw ne;
			}

			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, METHOD, se);
			}

			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD, ex);
			}
		}

		public void NavigateToString(string rawHTML)
		{
			string METHOD = "NavigateToString";

			try
			{
				// Must be stored before InitForm, which reads RawHTML when building the browser.
				this.RawHTML = rawHTML;

				this.InitForm();
			}

			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD);
				throw ne;
			}

			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, METHOD, se);
			}

			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD, ex);
			}
		}

		private void InitForm()
		{
			string METHOD = "InitForm";

			try
			{
				// A new browser control is created on every call and replaces the host's previous
				// child rather than updating it.
				NetWPFWebBrowser browserUC = new NetWPFWebBrowser(this.MainSDIForm, this.RawHTML);
				browserUC.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
				browserUC.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
				this.elementHost1.Child = browserUC;
			}

			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD);
				throw ne;
			}

			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, METHOD, se);
			}

			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD, ex);
			}
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(788, 494);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // WPFBrowserHostForm
            // 
            this.Controls.Add(this.elementHost1);
            this.Name = "WPFBrowserHostForm";
            this.ResumeLayout(false);

		}

		#endregion
	}
}

using System;
using System.Drawing;

using System.Windows.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Identity.Client;

using Solsalio.Client.LogIn.Interfaces;


using Microsoft.Data.SqlClient;



using Tortara.Framework.Biometrics;
using System.Security.Policy;
using Tortara.Framework.ExceptionManagement;

namespace Solsalio.Client.LogIn.IAM
{
	/// <summary>
	/// Login screen shown to unlock the application after inactivity.
	/// </summary>
	public class IAMInactivityLogin : Form, IInactivityPage
	{
		// This is the name of the class to be inserted into the TortaraException's callstack
		// when thrown to indicate which class has generated the exception.
		private const string CLASS_NAME = "IAMInactivityLogin";
		
		/// <summary>
		/// The sign-in control is created and configured in InitializeComponent; the constructor
		/// then points it at the lock URL.
		/// </summary>
		private Tortara.Identity.Client.IdentityLogin identityLogin;
		private Tortara.Framework.Controls.NPanel pnlMain;
		private string IAMServerFull = string.Empty;
		private string IAMServerRoot = string.Empty;
	
		/// <summary>
		/// The MainForm.
		/// </summary>
		public MainForm MainSDIForm { get; private set; }

		/// <summary>
		/// The Constructor.
		/// </summary>
		public IAMInactivityLogin(MainForm mainForm, string iamServer, string iamServerLockSuffix)
		{
			this.IAMServerRoot = iamServer;
			// The lock URL is the server root with the lock suffix appended; for example, a root
			// ending in "/" plus a suffix of "lock" gives "<root>/lock".
			this.IAMServerFull = iamServer + iamServerLockSuffix;
			InitializeComponent();

			// We don't want the icon to appear separately from the MainForm's.
			this.ShowInTaskbar = false;

			this.MainSDIForm = mainForm;

			// Authenticated is wired after InitializeComponent so that the control already exists
			// when the handler is attached.
			identityLogin.Authenticated += identityLogin_Authenticated;
			// This overrides the placeholder LoginUrl set in InitializeComponent, so the designer
			// value is never the one used at runtime.
			identityLogin.LoginUrl = this.IAMServerFull; 
			// With no control box, the lock screen cannot be closed from the title bar; it can
			// only be left by signing in.
			this.ControlBox = false;
		}

		/// <summary>
		/// This runs from a control event, so errors are shown to the user here rather than
		/// rethrown into the control.
		/// </summary>
		private void identityLogin_Authenticated(object sender, IdentityLoginUser identityLoginUser)
		{
			const string METHOD_NAME = "IdentityLogin_Authenticated";
			try
			{
				this.MainSDIForm.UnlockFromInactivityIAM(identityLoginUser);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (Microsoft.Data.SqlClient.SqlException e)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e));
			}
			catch (Exception e)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e));
			}
		}

		/// <summary>
		/// Initialize the controls and grids for this Screen.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlMain = new Tortara.Framework.Controls.NPanel();
			this.identityLogin = new Tortara.Identity.Client.IdentityLogin();
			
			this.pnlMain.SuspendLayout();
			
			this.SuspendLayout();
			
			
			// pnlMain
			this.pnlMain.AssociatedLabel = null;
			this.pnlMain.BackColor = System.Drawing.Color.LightSteelBlue;
			this.pnlMain.CanGrowHorizontally = false;
			this.pnlMain.CanGrowVertically = false;
			this.pnlMain.Controls.Add(this.identityLogin);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.FixedHeight = 0;
			this.pnlMain.FixedWidth = 0;
			this.pnlMain.HeightFactor = 1;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Required = false;
			this.pnlMain.Size = new System.Drawing.Size(784, 411);
			this.pnlMain.TabIndex = 33;
			this.pnlMain.WidthFactor = 1;
			// 
			// identityLogin
			// 
			this.identityLogin.Dock = System.Windows.Forms.DockStyle.Fill;
			this.identityLogin.Location = new System.Drawing.Point(0, 0);
			this.identityLogin.LoginUrl = "https://login.example";
			this.identityLogin.Margin = new System.Windows.Forms.Padding(1);
			this.identityLogin.Name = "identityLogin";
			this.identityLogin.Size = new System.Drawing.Size(784, 411);
			this.identityLogin.TabIndex = 0;
			// 
			// IAMInactivityLogin
			// 
			this.ClientSize = new System.Drawing.Size(784, 411);
			this.Controls.Add(this.pnlMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = CLASS_NAME;
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}


		#region IInactivityPage Members

		/// <summary>
		/// Not supported; unlocking goes through UnlockFromInactivityIAM.
		/// </summary>
		public void UnlockFromInactivity (string authToken)
		{
			// This lock page only unlocks through an identity login user, so the token-based
			// unlock always throws.
			throw new NotSupportedException();
		}
		
		#endregion

		#region IInactivityPage Members

		/// <summary>
		/// Unlocks the MainSDI form for the authenticated user.
		/// </summary>
		public void UnlockFromInactivityIAM(IdentityLoginUser identityLoginUser)
		{
			// Unlike the event handler, this rethrows errors wrapped as TortaraException so the
			// caller decides how to show them.
			string METHOD_NAME = "UnlockFromInactivityIAM";

			try
			{
				MainSDIForm.UnlockFromInactivityIAM(identityLoginUser);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

		#endregion
		
		/// <summary>
		/// This reports whether the lock screen is currently showing, and any failure surfaces as a
		/// TortaraException.
		/// </summary>
		public bool IsVisible()
		{
			string METHOD_NAME = "IsVisible";
			
			try
			{
				return (this.Visible);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}
	}
}

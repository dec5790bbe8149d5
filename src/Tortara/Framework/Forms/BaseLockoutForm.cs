/*
 * Before the form is shown, the parent SDI window is asked to lock through OnSystemLockDoc, and
 * only then does the base class display it. Both Display overloads follow this same order. Each
 * method pushes its own frame onto an incoming TortaraException and rethrows it, and wraps SQL or
 * other errors in a new TortaraException. The single button closes the form, passing the text of
 * its Tag.
 */
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Summary description for BaseLockoutForm.
	/// </summary>
	public class BaseLockoutForm : SdiChildDoc
	{
		/// <summary>
		/// Used as the class identifier in every pushed call-stack frame and every wrapped
		/// exception.
		/// </summary>
		private const string CLASS_NAME		= "";

		/// <summary>
		/// Transit to the Display function in the base class SDIChildDoc.
		/// </summary>
		/// <param name="arguments"></param>
		public override void Display(params object[] arguments)
		{
			string methodName			= "Display";

			try
			{
				// The lock runs first, so if it throws, base.Display is never reached and the form
				// is not shown.
				LockForm();

				base.Display (arguments);
			}
			catch(TortaraException tortaraError)
			{
				// A TortaraException is passed on with this frame added instead of being wrapped
				// again, so one exception carries the whole call path.
				tortaraError.CallStack.Push(CLASS_NAME, methodName);
				throw tortaraError;
			}
			catch(SqlException sqlError)
			{
				throw new TortaraException("", CLASS_NAME, methodName, sqlError);
			}
			catch(Exception error)
			{
				throw new TortaraException("", CLASS_NAME, methodName, error);
			}  
		}

		/// <summary>
		/// Transition to the Display function in the base class SDIChildDoc.
		/// </summary>
		/// <param name="arguments"></param>
		public override void Display(params string[] arguments)
		{
			string methodName			= "Display";

			try
			{
				// Uses the same lock-then-display order as the object[] overload.
				LockForm();

				base.Display (arguments);
			}
			catch(TortaraException tortaraError)
			{
				tortaraError.CallStack.Push(CLASS_NAME, methodName);
				throw tortaraError;
			}
			catch(SqlException sqlError)
			{
				throw new TortaraException("", CLASS_NAME, methodName, sqlError);
			}
			catch(Exception error)
			{
				throw new TortaraException("", CLASS_NAME, methodName, error);
			}  
		}

		/// <summary>
		/// Calls OnSystemLockDoc in the Base Main Form.  
		/// </summary>
		private void LockForm()
		{
			string methodName			= "LockForm";

			try
			{
				LockDocEventArgs eventArgs = null;
				// New event args are built on each call rather than shared between calls.
				eventArgs = new LockDocEventArgs("", 0);

				//Synchronize the events.
				this.SdiParent.OnSystemLockDoc(this, eventArgs);
			}
			catch(TortaraException tortaraError)
			{
				tortaraError.CallStack.Push(CLASS_NAME, methodName);
				throw tortaraError;

			}
			catch(SqlException sqlError)
			{
				throw new TortaraException("", CLASS_NAME, methodName, sqlError);
			}
			catch(Exception error)
			{
				throw new TortaraException("", CLASS_NAME, methodName, error);
			} 
		}

		#region Windows Form Designer Code
		/// <summary>
		/// This is the only control wired to an action, through nButton1_Click.
		/// </summary>
		private Tortara.Framework.Controls.NButton nButton1;

		private Tortara.Framework.Controls.NLabel lblInfo;

		private void InitializeComponent()
		{
			this.lblInfo = new Tortara.Framework.Controls.NLabel();
			this.nButton1 = new Tortara.Framework.Controls.NButton();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.AssociatedLabel = null;
			this.lblInfo.AutoSize = true;
			this.lblInfo.IsDataLabel = false;
			this.lblInfo.Location = new System.Drawing.Point(273, 210);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Required = false;
			this.lblInfo.Size = new System.Drawing.Size(242, 13);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "The Application has been locked due to a timeout";
			// 
			// nButton1
			// 
			this.nButton1.AssociatedLabel = null;
			this.nButton1.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
			this.nButton1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.nButton1.Location = new System.Drawing.Point(345, 236);
			this.nButton1.Name = "nButton1";
			this.nButton1.Required = false;
			this.nButton1.Size = new System.Drawing.Size(75, 23);
			this.nButton1.TabIndex = 1;
			this.nButton1.Text = "nButton1";
			this.nButton1.UseVisualStyleBackColor = true;
			this.nButton1.Click += new System.EventHandler(this.nButton1_Click);
			// 
			// BaseLockoutForm
			// 
            this.Controls.Add(this.nButton1);
            this.Controls.Add(this.lblInfo);
            this.Name = "BaseLockoutForm";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void nButton1_Click(object sender, EventArgs e)
		{
			// Tag must be set before the click, because ToString on a null Tag throws and this
			// handler catches nothing.
			this.Close(this.Tag.ToString());
		}
	}
}

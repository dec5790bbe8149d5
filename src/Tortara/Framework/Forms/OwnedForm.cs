/*
 * Hosts a SdiChildDoc, created by type name, in a window owned by an SdiForm. Display sets the
 * title and size, builds the child through CreateOwnedDoc, docks it in the container panel, sizes
 * the window with ResizeOwnedForm, pins it top-right and shows it modeless with the parent's form
 * as owner. On closing, an optional CancelClosePrompt can veto the close; otherwise ParentControl
 * is told through OwnedFormClosed. Each method either pushes its name onto an incoming
 * TortaraException's call stack or wraps other exceptions in one.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;

using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.Forms
{
	public class OwnedForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// Class label pushed onto TortaraException call stacks.
		/// </summary>
		private string CLASS_NAME = "OwnedForm";

		private NPanel pnlDocContainer;
		private NPanel pnlActionButtons;
		private NButton btnCancel;
		private NButton btnOK;

		/// <summary>
		/// Set in Display before ResizeOwnedForm reads it, so it decides whether the button panel
		/// height counts in the automatic height.
		/// </summary>
		private bool _displayActionButtons;

		/// <summary>
		/// If either of these two is zero or negative, ResizeOwnedForm sizes the window from the
		/// child doc instead.
		/// </summary>
		private int _width;
		private int _height;

		/// <summary>
		/// Only stored and returned here, through FormReturnValue.
		/// </summary>
		private object _formReturnValue;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SdiChildDoc ParentControl;
		public SdiForm ParentForm;

		public OwnedForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		public void Display(string typeName, string docTitle, SdiForm parent, int securityID , bool displayActionButtons, int formWidth, int formHeight, params object[] arguments)
		{
			string callInfo = "Display()";
			SdiChildDoc childDoc = null;

			try
			{
				this.Text = docTitle;
				_width = formWidth;
				_height = formHeight;

				// The first argument must be the calling SdiChildDoc; an empty array throws and is
				// wrapped in a TortaraException. The whole array is still passed on to the
				// child's Display.
				ParentControl = (SdiChildDoc) arguments[0];
				Rectangle screenRectangle = Screen.FromControl(ParentControl).WorkingArea;
				// For any other calling doc, the requested height is replaced by the working area
				// height minus 20, so a 1040-pixel working area gives 1020.
				if (ParentControl.Name != "Solsalio.Client.BillingClaimsMgmt")
				{
					_height = screenRectangle.Height - 20;
				}

				this.Icon = ClientSettings.OEMApplicationIcon;
				_displayActionButtons = displayActionButtons;
				pnlActionButtons.Visible = _displayActionButtons;
				
				childDoc = CreateOwnedDoc(typeName);
				childDoc.Parent = pnlDocContainer;				
				ParentForm = parent;

                Point parentForm = ParentForm.Location;
				int parentWidth = ParentForm.Width;

				// Manual start so the Location set after resizing is honoured instead of the
				// designer's CenterParent.
				StartPosition = FormStartPosition.Manual;
				childDoc.SecurityObjectID = securityID;
				
				// Must run before Location is set, because the x position is computed from
				// this.Width.
				ResizeOwnedForm(childDoc);
				// Pins the window to the top-right of the working area; for example, a right edge
				// of 1920 and a form width of 600 give x = 1320.
				this.Location = new Point(screenRectangle.Right - this.Width, screenRectangle.Top);
				// The child gets the full argument array only after it is parented, secured and
				// sized, and before the window is shown.
				childDoc.Display(arguments);

                this.Show(parent.FindForm());
            }
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, callInfo);
				throw ne;
			}
			catch (SqlException sqlExc)
			{
				throw new TortaraException("", CLASS_NAME, callInfo, sqlExc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, callInfo, exc);
			}
			finally
			{
				this.Icon = ClientSettings.OEMApplicationIcon;
			}

		} //Display

		private SdiChildDoc CreateOwnedDoc(string typeName)
		{
			string callInfo = "CreateOwnedDoc()";

			try
			{
				Assembly asm;
				// The namespace is everything before the last dot, so "A.B.Doc" gives "A.B", which
				// is also the assembly name Load uses when the type is not in this assembly; a
				// name with no dot makes Substring throw, and the exception is wrapped.
				int nameSpacePosition = typeName.LastIndexOf(".");
				string nameSpace = typeName.Substring(0, nameSpacePosition);

				if (nameSpace == "Tortara.Framework.Forms" || System.Reflection.Assembly.GetExecutingAssembly().GetType(typeName) != null)
				{
					asm = System.Reflection.Assembly.GetExecutingAssembly();
				}
				else
				{
					asm = System.Reflection.Assembly.Load(nameSpace);
				}
				// If the type is not found, GetType returns null and CreateInstance throws, which
				// is wrapped below.
				return (SdiChildDoc) Activator.CreateInstance(asm.GetType(typeName));
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, callInfo);
				throw ne;
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, callInfo, exc);
			}

		} //CreateOwnedDoc

		private void ResizeOwnedForm(SdiChildDoc childDoc)
		{
			string callInfo = "ResizePopupForm()";
			
			int margin = 15;
			int title = 26;

			try
			{
				// Both sizes positive are used as given; otherwise the child size gets a 15-pixel
				// margin and a 26-pixel title, e.g. a 600x400 child with the 42-pixel button panel
				// gives 615x483.
				if (_width > 0 && _height > 0) 
				{
					this.Width = _width;
					this.Height = _height;
				}
				else
				{
					this.Width = childDoc.Width + margin;
					if (_displayActionButtons)
					{
						this.Height = childDoc.Height + pnlActionButtons.Height + margin + title;
					}
					else
					{
						this.Height = childDoc.Height + margin + title;
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, callInfo);
				throw ne;
			}
			catch (SqlException sqlExc)
			{
				throw new TortaraException("", CLASS_NAME, callInfo, sqlExc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, callInfo, exc);
			}

		} //ResizeOwnedForm

		public SdiForm SdiParent
		{
			get { return ParentForm; }
		} //SdiParent

		public object FormReturnValue
		{
			get { return _formReturnValue; }
			set { _formReturnValue = value; }
		} //FormReturnValue

		/// <summary>
		/// Returning true cancels the close.
		/// </summary>
		public Func<bool> CancelClosePrompt
        {
			get;
			set;
        }


        private void ownedForm_Close(object sender, FormClosingEventArgs e)
        {

			if (CancelClosePrompt != null)
				e.Cancel = CancelClosePrompt();

			// ParentControl is assigned in Display, so this notification relies on Display having
			// run.
			if (!e.Cancel)			
				this.ParentControl.OwnedFormClosed();
		} //ownedForm_Close


		#region Windows Form Designer generated code
		
		/// <summary>
		/// Fills the window with the doc container above a bottom-docked button panel whose OK and
		/// Cancel buttons carry dialog results, and wires the FormClosing handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlDocContainer = new NPanel();
			this.pnlActionButtons = new NPanel();
			this.btnOK = new NButton();
			this.btnCancel = new NButton();
			this.pnlActionButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlDocContainer
			// 
			this.pnlDocContainer.AssociatedLabel = null;
			this.pnlDocContainer.BackColor = System.Drawing.Color.Transparent;
			this.pnlDocContainer.CanGrowHorizontally = false;
			this.pnlDocContainer.CanGrowVertically = false;
			this.pnlDocContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDocContainer.FixedHeight = 0D;
			this.pnlDocContainer.FixedWidth = 0D;
			this.pnlDocContainer.HeightFactor = 1D;
			this.pnlDocContainer.Location = new System.Drawing.Point(0, 0);
			this.pnlDocContainer.Name = "pnlDocContainer";
			this.pnlDocContainer.Required = false;
			this.pnlDocContainer.Size = new System.Drawing.Size(691, 366);
			this.pnlDocContainer.TabIndex = 1;
			this.pnlDocContainer.WidthFactor = 1D;
			//
			// pnlActionButtons
			//
			this.pnlActionButtons.AssociatedLabel = null;
			this.pnlActionButtons.BackColor = System.Drawing.Color.Transparent;
			this.pnlActionButtons.CanGrowHorizontally = false;
			this.pnlActionButtons.CanGrowVertically = false;
			this.pnlActionButtons.Controls.Add(this.btnCancel);
			this.pnlActionButtons.Controls.Add(this.btnOK);
			this.pnlActionButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlActionButtons.FixedHeight = 0D;
			this.pnlActionButtons.FixedWidth = 0D;
			this.pnlActionButtons.HeightFactor = 1D;
			this.pnlActionButtons.Location = new System.Drawing.Point(0, 366);
			this.pnlActionButtons.Name = "pnlActionButtons";
			this.pnlActionButtons.Required = false;
			this.pnlActionButtons.Size = new System.Drawing.Size(691, 42);
			this.pnlActionButtons.TabIndex = 0;
			this.pnlActionButtons.WidthFactor = 1D;
			//
			// btnCancel
			//
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.AssociatedLabel = null;
			this.btnCancel.AssociatedMenuName = null;
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OTHER;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(608, 9);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Required = false;
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			//
			// btnOK
			//
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.AssociatedLabel = null;
			this.btnOK.AssociatedMenuName = null;
			this.btnOK.BackColor = System.Drawing.Color.Transparent;
			this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OTHER;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(526, 9);
			this.btnOK.Name = "btnOK";
			this.btnOK.Required = false;
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = false;
			//
			// OwnedForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(691, 408);
			this.Controls.Add(this.pnlDocContainer);
			this.Controls.Add(this.pnlActionButtons);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OwnedForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "<Form Title Here>";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(ownedForm_Close);
			this.pnlActionButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	} //class OwnedForm
} //namespace Tortara.Framework.Forms

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Displays an Office2000-style StickyNote anchored to the bottom-right
	/// corner of the working area.
	/// </summary>
	public class NotificationWindow : System.Windows.Forms.Form
	{
		#region Class member declarations
		private const string CLASS_NAME = "NotificationWindow";
		/// <summary>
		/// Static across all instances. Only btnClose_Click sets it, back to false, under a lock on
		/// the type.
		/// </summary>
		private static bool _windowExists = false;

		// variable that stores the current state of the form
		private NotificationStates currentState;
		// graphics object to handle drawing
		private Graphics g;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.LinkLabel lblMessage;
		private string _message;
		private System.Windows.Forms.Label label1;		


		private Color FadeFrom = Color.SteelBlue;
		private Color FadeTo = Color.LightBlue;

		private System.Collections.ArrayList stringArray;
		private System.Drawing.Point fullLocation;
		private bool fadeStopped;

		private string _linkLabelTarget = "";

		private SdiForm SdiParent;

		private string TypeName = "";
		private string DocTitle = "";
		private string InstanceKey = "";
		private string SecurityID = "";
		private bool IsLockable;
		private object[] ParamsArray;
		private System.Windows.Forms.Label lblTextMsg;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Tortara.Framework.Controls.NLinkLabel llabel1;
		#endregion

		#region New
		      

		/// <summary>
		/// Every constructor sets its fields before InitForm, because InitForm shows the window and
		/// reads DocTitle. Only the constructors that take a document make the link visible.
		/// </summary>
		public NotificationWindow(string message, Icon icon, SdiForm sdiParent)
		{
			InitializeComponent();
			SdiParent = sdiParent;
			_message = message;
			llabel1.Visible = false;

			if (icon != null)
			{
				this.pictureBox1.Image = icon.ToBitmap();
			}

			InitForm();
		}

		public NotificationWindow(string message, Icon icon, SdiForm sdiParent, Color fadeFrom, Color fadeTo)
		{
			InitializeComponent();
			SdiParent = sdiParent;
			this.FadeTo = fadeTo;
			this.FadeFrom = fadeFrom;
            
			_message = message;

			if (icon != null)
			{
				this.pictureBox1.Image = icon.ToBitmap();
			}

			llabel1.Visible = false;
			InitForm();
		}

		public NotificationWindow(string message, Icon icon, SdiForm sdiParent, string typeName, string docTitle, string instanceKey, string securityID, bool isLockable, object[] paramsArray)
		{
			InitializeComponent();
			SdiParent = sdiParent;
			_message = message;

			this.TypeName = typeName;
			this.DocTitle = docTitle;
			this.InstanceKey = instanceKey;
			this.SecurityID = securityID;
			this.IsLockable = isLockable;
			this.ParamsArray = paramsArray;

			if (icon != null)
			{
				this.pictureBox1.Image = icon.ToBitmap();
			}

			llabel1.Visible = true;
			InitForm();
		}

		public NotificationWindow(string message, Icon icon, SdiForm sdiParent, Color fadeFrom, Color fadeTo, string typeName, string docTitle, string instanceKey, string securityID, bool isLockable, object[] paramsArray)
		{
			InitializeComponent();
			SdiParent = sdiParent;
			this.FadeTo = fadeTo;
			this.FadeFrom = fadeFrom;
            
			_message = message;

			this.TypeName = typeName;
			this.DocTitle = docTitle;
			this.InstanceKey = instanceKey;
			this.SecurityID = securityID;
			this.IsLockable = isLockable;
			this.ParamsArray = paramsArray;

			if (icon != null)
			{
				this.pictureBox1.Image = icon.ToBitmap();
			}

			llabel1.Visible = true;
			InitForm();
		}

		#endregion

		#region InitForm

		private void InitForm()
		{
			const string METHOD_NAME = "InitForm";

			#region try/catch
			try 
			{
				// Appends to the designer text "Go to ", so a DocTitle of Orders gives "Go to
				// Orders:". A null DocTitle also passes and gives "Go to  :".
				if(this.DocTitle != "")
				{
					llabel1.Text += " " + this.DocTitle + ":";
				}

				//play sound
				System.Media.SystemSounds.Asterisk.Play();
				
				// start the fade in process
				this.Opacity = 0.01;
				// Show raises Load the first time it runs. Load parks the form just below the
				// working area and sets the fade-up state. Opacity is already 0.01, so the form
				// does not appear there at full strength. DoFadeIn then takes the first step at
				// once rather than waiting for a tick.
				Show();
				DoFadeIn();
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			#endregion
		}

		#endregion

		#region FadeTick

		private void FadeTick()
		{
			const string METHOD_NAME = "FadeTick";

			#region Try/catch
			try 
			{
				// fade tick function called by the timer
				switch (currentState)
				{
					// if fading up then call the fade in function
					case NotificationStates.enuFadeUp:
						DoFadeIn();
						break;
					case NotificationStates.enuVisible:
						// Reaching this case means the 2 s wait set by DoFadeIn has elapsed.
						StartFadeOut();
						break;
					case NotificationStates.enuFadeDown:
						DoFadeDown();
						break;
					case NotificationStates.enuNothing:
						break;
				}
			}
				
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			#endregion
		}

		#endregion

		#region Event Handlers
		#region pictureBox1_LoadCompleted
		private void pictureBox1_LoadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			
			const string METHOD_NAME = "pictureBox1_LoadCompleted";

			#region try/catch
			try 
			{				
				//If pic exists display it
				if (((PictureBox)sender).Image != null)
				{
					((PictureBox)sender).Visible = true;
				}
				else
				{
					((PictureBox)sender).Visible = false;
				}
			}
		
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			#endregion
		
		}
		#endregion
		#region btnClose_Click
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnClose_Click";

			#region try/catch
			try 
			{
				// user has clicked the close box so
				// close the window and reset the static
				// _windowExists variable to allow another
				// windows to be created.
				Close();
				lock (typeof(NotificationWindow))
				{
					_windowExists = false;
				}
			}
		
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			#endregion
		}
		#endregion
		#region NotificationWindow_Load
		private void NotificationWindow_Load(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "NotificationWindow_Load";

			#region try/catch
			try 
			{
				//work out where on the desktop we are going to have to
				//draw the form, based on the desktop size and the forms width/height,
				//starting just below the bottom right corner
				this.Left = SystemInformation.WorkingArea.Size.Width - this.Size.Width;
				// Size.Height and Height are the same value, so Top equals the working area height
				// and the form starts wholly below the bottom edge. For example, a 1040 px working
				// area puts Top at 1040.
				this.Top = SystemInformation.WorkingArea.Size.Height - this.Size.Height + (int)this.Height;
						
				//start the timer (which controls the tick and tock functions
				//that control the speed of the up/down scroll.
				timer1.Enabled = true;
			
				//set the initial state of the form
				currentState = NotificationStates.enuFadeUp;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			#endregion
		}
		#endregion
		#region NotificationWindow_MouseEnter
		private void NotificationWindow_MouseEnter(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "NotificationWindow_MouseEnter";

			#region try/catch
			try 
			{
				// if the form is up and visible and the user has
				// their mouse over the form, stop the fade that
				// triggers the start of the down motion
				if (currentState == NotificationStates.enuFadeDown)
				{
					// Only a fade-out already under way is interrupted; entering during fade-in or
					// the 2 s wait changes nothing. StopFade restores full opacity and position
					// and disables the timer until a leave restarts it.
					StopFade();
					// fadeStopped is never cleared in this class, so once set, every later
					// MouseLeave on the form restarts the fade-out whatever the state.
					fadeStopped = true;
				}
			}
		
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			#endregion
		}
		#endregion
		#region NotificationWindow_MouseLeave
		private void NotificationWindow_MouseLeave(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "NotificationWindow_MouseLeave";

			#region try/catch
			try 
			{
				// if the mouse cursor has left the form area, continue
				// on with the fade down process
				if (currentState == NotificationStates.enuFadeDown || fadeStopped == true)
				{
					StartFade();
				}
			}
		
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			#endregion
		}
		#endregion
		#region btnClose_Enter
		/// <summary>
		/// Wired to MouseEnter of the label and icon and does nothing. The cursor check in
		/// DoFadeDown still pauses the fade over them.
		/// </summary>
		private void btnClose_Enter(object sender, EventArgs e)
		{

		}
		#endregion
		#region btnClose_Leave
		/// <summary>
		/// Wired to MouseLeave of the message label and the icon. Leaving either switches to
		/// fade-down from any state, including mid fade-in.
		/// </summary>
		private void btnClose_Leave(object sender, EventArgs e)
		{
			const string METHOD_NAME = "btnClose_Leave";

			#region try/catch
			try 
			{
				// if the mouse cursor has left the form area, continue
				// on with the fade down process				
				StartFade();
			}
		
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			#endregion
		}
		#endregion
		#region StopFade
		private void StopFade()
		{

			const string METHOD_NAME = "StopFade";

			#region try/catch
			try 
			{
				this.Font = new Font("Microsoft Sans Serif", 8.25F);
				
				this.Invalidate();
			
				// stop the fade down/up.
				StopFadeOut();
				timer1.Enabled = false;
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			#endregion
		}
		#endregion
		#region StartFade
		private void StartFade()
		{
			const string METHOD_NAME = "StartFade";

			#region try/catch
			try 
			{
				this.Font = new Font("Microsoft Sans Serif", 8.25F);				
				this.Invalidate();
			
				// start the fade down/up.
				StartFadeOut();
				timer1.Enabled = true;
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			#endregion
		}
		#endregion
		#region DoFadeIn
		/// <summary>
		/// One fade-in step per tick at the timer's default 100 ms: opacity rises by 0.05 and the
		/// form moves up 8 px. From 0.01 it takes about 20 steps to pass 0.99, roughly 2 s and 160
		/// px. The final branch records fullLocation and switches to a 2 s wait.
		/// </summary>
		private void DoFadeIn()
		{
			const string METHOD_NAME = "DoFadeIn";

			#region try/catch
			try 
			{
				// does the form need fading in?
				// 1.0 = full visible. Increase opacity and move form up the screen
				// until the opacity is 100% or until the form is fully visible				
				if (this.Opacity < (0.99))
				{
					// increase opacity and move up the screen by 8 pixels			
					this.Opacity = this.Opacity + 0.05;
					// Repaints any invalid area synchronously before the form is moved.
					this.Update();
                    this.Top = this.Top - 8;
				}
				else
				{
					//if the form is visible, set the timer to visible, so no activity occurs for 2 seconds
					//and then the form will fade down.					
					currentState = NotificationStates.enuVisible;
					// make sure the timer has a slower tick for the wait.
					timer1.Interval = 2000;
					// make a note of the 'full' location of the form
					fullLocation = new Point(this.Location.X, this.Location.Y);
				}
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			#endregion
		}
		#endregion
		#region DoFadeDown
		/// <summary>
		/// One fade-out step per 100 ms tick: opacity falls by 0.05 and the form drops 6 px, about
		/// 20 steps from full. While the cursor is inside ClientRectangle the step is skipped, so
		/// the fade pauses. The title bar is not part of that rectangle. The form closes only once
		/// opacity is at or below 0.01 and the cursor is outside.
		/// </summary>
		private void DoFadeDown()
		{	
			const string METHOD_NAME = "DoFadeDown";

			#region try/catch
			try 
			{
				// reduce the opacity and move the form down until the opacity
				// reaches 0 or the form is no longer visible then close the form
				if (this.Opacity > (0.01))
				{
					// check mouse isn't over the form.				
					if (this.ClientRectangle.Contains(this.PointToClient(Cursor.Position)) == false)
					{
						// reduce opacity and increase top by 6 pixels
						this.Opacity = this.Opacity - 0.05;
						this.Update();
                        this.Top = this.Top + 6;
					}
				}
				else
				{
					// close and destroy the form (only if the mouse isn't over the
					// form area
					if (this.ClientRectangle.Contains(this.PointToClient(Cursor.Position)) == false)
					{	
						// stop and kill the timer
						timer1.Stop();
						// Unhooking before Close keeps a queued tick from running against the
						// closing form. FormClosing removes the handler again, which is a no-op
						// for a delegate already removed.
						timer1.Tick -= new System.EventHandler(this.timer1_Tick);

						// close the form.
						Close();
					}
				}
			}
		
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			#endregion
		}
		#endregion
		#region StartFadeOut
		private void StartFadeOut()
		{
			const string METHOD_NAME = "StartFadeOut";

			#region try/catch
			try 
			{
				// set the timer to a faster tick
				timer1.Interval = 100;
				// start the process of fading down
				currentState = NotificationStates.enuFadeDown;
			}
		
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			#endregion
		}
		#endregion
		#region StopFadeOut
		private void StopFadeOut()
		{
			const string METHOD_NAME = "StopFadeOut";

			#region try/catch
			try 
			{
				// stop the fade down process, so the mouse has entered the form
				currentState =  NotificationStates.enuVisible;
				// reset the form opacity and location to the full location as determined when
				// the fade in began
				this.Opacity = 1;
				// fullLocation is set only when fade-in completes. Fade-down can begin before that,
				// in which case it is still empty and the form stays where it is.
				if (fullLocation != Point.Empty)
				{
					this.Location = fullLocation;
				}
			}
			
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			#endregion
		}
		#endregion
		#region timer1_Tick
		private void timer1_Tick(object sender, System.EventArgs e)
		{	
			const string METHOD_NAME = "timer1_Tick";

			#region try/catch
			try 
			{
				FadeTick();
			}
		
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			#endregion
		}
		#endregion
		#region OnPaintBackground
		/// <summary>
		/// Paints a vertical FadeFrom-to-FadeTo gradient and an inset border. With the 346x134
		/// client size, the border is at (5,15), 336 wide and 94 high. Errors are shown, not
		/// thrown.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			const string METHOD_NAME = "OnPaintBackground";

			#region try/catch
			try 
			{
				// paint the background of the form with a gradient
				g = e.Graphics;
				g.FillRectangle(Brushes.LimeGreen,0,0,this.ClientSize.Width,this.ClientSize.Height); 
				LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle,FadeFrom,FadeTo,LinearGradientMode.Vertical);
				g.FillRectangle(brush,this.ClientRectangle); 

				// draw a border around the window
			
				g.DrawRectangle(new Pen(Brushes.AliceBlue), new Rectangle(this.ClientRectangle.Left + 5, this.ClientRectangle.Top + 15, this.ClientRectangle.Width-10, this.ClientRectangle.Height-40));

				// The message is assigned on every background paint, so it first appears after the
				// first paint and a changed _message shows on the next repaint.
				lblTextMsg.Text = _message;

			}
		
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			#endregion
		}
		#endregion
		#region NotificationWindow_FormClosing
		private void NotificationWindow_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			const string METHOD_NAME = "NotificationWindow_FormClosing";

			#region try/catch
			try 
			{
				// Stops ticks whichever path closes the form.
				timer1.Stop();
				timer1.Tick -= new System.EventHandler(this.timer1_Tick);

			}
		
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			#endregion
		}
		#endregion
		#region CategoryLinkLabel_LinkClicked
		private void llabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			const string METHOD_NAME = "llabel1_LinkClicked";

			#region try/catch
			try 
			{
				//open doc in sdiParent
						
				if(SdiParent != null && TypeName != "")
				{
					// Opens only when a parent was given and TypeName is not empty. The first two
					// constructors leave TypeName empty and the link hidden. A null TypeName
					// passes this check.
					SdiParent.ShowDoc(TypeName, this.DocTitle, this.InstanceKey, this.SecurityID, this.IsLockable, this.ParamsArray);
				}
			}
		
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException ex) 
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			#endregion
		}
		#endregion

		#endregion

		#region Form Controls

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.lblTextMsg = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.llabel1 = new Tortara.Framework.Controls.NLinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// lblTextMsg
			// 
			this.lblTextMsg.BackColor = System.Drawing.Color.Transparent;
			this.lblTextMsg.Location = new System.Drawing.Point(73, 41);
			this.lblTextMsg.Name = "lblTextMsg";
			this.lblTextMsg.Size = new System.Drawing.Size(261, 71);
			this.lblTextMsg.TabIndex = 7;
			this.lblTextMsg.MouseLeave += new System.EventHandler(this.btnClose_Leave);
			this.lblTextMsg.MouseEnter += new System.EventHandler(this.btnClose_Enter);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Location = new System.Drawing.Point(11, 41);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(56, 50);
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseLeave += new System.EventHandler(this.btnClose_Leave);
			this.pictureBox1.MouseEnter += new System.EventHandler(this.btnClose_Enter);
			// 
			// llabel1
			// 
			this.llabel1.AssociatedLabel = null;
			this.llabel1.BackColor = System.Drawing.Color.Transparent;
			this.llabel1.Location = new System.Drawing.Point(235, 112);
			this.llabel1.Name = "llabel1";
			this.llabel1.Required = false;
			this.llabel1.Size = new System.Drawing.Size(99, 17);
			this.llabel1.TabIndex = 8;
			this.llabel1.TabStop = true;
			this.llabel1.Text = "Go to ";
			this.llabel1.Visible = false;
			this.llabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabel1_LinkClicked);
			// 
			// NotificationWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(346, 134);
			this.Controls.Add(this.llabel1);
			this.Controls.Add(this.lblTextMsg);
			this.Controls.Add(this.pictureBox1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = CLASS_NAME;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = " ";
			this.MouseEnter += new System.EventHandler(this.NotificationWindow_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.NotificationWindow_MouseLeave);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NotificationWindow_FormClosing);
			this.Load += new System.EventHandler(this.NotificationWindow_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Enums
		/// <summary>
		/// Values start at 1, so the field's default of 0 before Load matches no case in FadeTick,
		/// and any early tick does nothing.
		/// </summary>
		private enum NotificationStates
		{
			enuNothing = 1,
			enuFadeUp = 2,
			enuVisible = 3,
			enuFadeDown = 4
		}
		#endregion
	}

}

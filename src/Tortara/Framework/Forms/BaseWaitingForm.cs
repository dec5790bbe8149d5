using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using Microsoft.Data.SqlClient;
using Xceed.Editors;
using Xceed.UI;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;

namespace Tortara.Framework.Forms
{
    /// <summary>
    /// Top-most waiting window with a moving progress bar. It runs its own message loop on a
    /// separate thread and is closed from other threads through CloseForm.
    /// </summary>
    public class BaseWaitingForm : System.Windows.Forms.Form
    {
        private const string CLASS_NAME = "BaseWaitingForm";
        
        private NLabel lblText;

        private string LabelText = "";
        private System.Windows.Forms.ProgressBar progressBar1;
        private object _parent;
        
        /// <summary>
        /// define a delegate type with no return type and no parameters
        /// </summary>
        public delegate void DelegateCloseWaitForm();
        /// <summary>
        /// we then create a concrete instance of the delegate and have 
        /// it point to the corresponding method
        /// </summary>
        private DelegateCloseWaitForm m_delegateClose;

        // Set on the window's own thread once it is shown, so ShowForm returns only when CloseForm can reach it.
        private readonly ManualResetEvent m_shown = new ManualResetEvent(false);
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public BaseWaitingForm(string labelText)
        {
            InitializeComponent();
            initForm(labelText);
            // Created once here so CloseForm can hand the close over to the thread that owns the
            // window.
            m_delegateClose = new DelegateCloseWaitForm(InternalCloseWaitForm);
            Shown += (sender, e) => m_shown.Set();
        }

        private void initForm(string labelText)
        {
            string CLASS_METHOD = "initForm";
            try
            {
                // Keeps the window above the application's other windows while the work runs.
                this.TopMost = true;

                LabelText = labelText;

                lblText.Text = LabelText;
                // Marquee style animates without any progress values. The speed is the delay in
                // milliseconds between animation steps.
                progressBar1.Style = ProgressBarStyle.Marquee;
                progressBar1.MarqueeAnimationSpeed = 50;
            }
            catch (TortaraException nfe)
            {
                nfe.CallStack.Push(CLASS_NAME, CLASS_METHOD);

                throw nfe;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, e);
            }
        }

        /// <summary>
        /// Closes and disposes the wait form. Invoked on the form's own
        /// thread through <seealso cref="CloseForm">CloseForm</seealso>.
        /// </summary>
        private void InternalCloseWaitForm()
        {
            string CLASS_METHOD = "InternalCloseWaitForm";

            try
            {
                // time to close the wait form because work was completed
                this.Close();

                // Dispose follows Close because a form shown with ShowDialog is not disposed when
                // it closes.
                this.Dispose();
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CLASS_METHOD);

                Error.Show(e);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, sqle));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, ex));
            }
        }

        private void InitializeComponent()
        {
            this.lblText = new Tortara.Framework.Controls.NLabel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.AssociatedLabel = null;
            this.lblText.Location = new System.Drawing.Point(12, 18);
            this.lblText.Name = "lblText";
            this.lblText.Required = false;
            this.lblText.Size = new System.Drawing.Size(448, 63);
            this.lblText.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 84);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(448, 23);
            this.progressBar1.TabIndex = 1;
            // 
            // BaseWaitingForm
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(472, 119);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CLASS_NAME;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// show a window that acts like a modal window.
        /// the method returns once the window has been
        /// shown, not after it closes. This means that
        /// the thread calling this method continues in the
        /// same relative order (which doesn't mean actually
        /// parallel) with the thread in which this window
        /// was created.
        /// </summary>
        public void ShowForm()
        {
            string CLASS_METHOD = "ShowDialog";

            try
            {
                // The window is created on this new thread, and ShowDialog runs its message loop
                // there, so the bar keeps moving while the calling thread is busy. This is a
                // foreground thread, so the process stays alive until the window closes.
                System.Threading.Thread SFThread =
                    new System.Threading.Thread(new ThreadStart(StartForm));
                SFThread.Start();
                // The window's handle is created on its own thread; until it is shown a close would run on the
                // caller's thread (InvokeRequired is false before the handle exists) or be dropped.
                m_shown.WaitOne();
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CLASS_METHOD);

                Error.Show(e);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, sqle));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, ex));
            }
        }

        /// <summary>
        /// Calls ShowDialog.
        /// </summary>
        public void StartForm()
        {
            string CLASS_METHOD = "StartForm";

            try
            {
                ShowDialog();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);

                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, sqle);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, ex);
            }
        }

        /// <summary>
        /// post the close message to the wait form window
        /// this is a thread-safe operation
        /// </summary>
        public void CloseForm()
        {
            string CLASS_METHOD = "CloseForm";

            try
            {
                // The close is passed on only once the window is visible and not disposed. A call
                // made before that, or after the window has closed, does nothing.
                if (this != null && !this.IsDisposed && this.Visible)
                {
                    // Invoke runs the close on the window's own thread and waits until it
                    // finishes.
                    this.Invoke(m_delegateClose);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);

                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, sqle);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, ex);
            }
        }
    }
}

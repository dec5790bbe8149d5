/*
 * WPF user control that behaves like a small dialog: it carries a WinForms-style DialogResult, a
 * selected item and its owning SdiForm, and subclasses signal closing by calling OnControlClosed,
 * which raises ControlClosed.
 */
using Tortara.Framework.Forms;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Tortara.Framework.WPF
{
    public class BaseWPFPopupcontrol : System.Windows.Controls.UserControl
    {

        public event EventHandler<FormClosingEventArgs> ControlClosed;
        public DialogResult DialogResult { get; set; }
        public object SelectedItem;
        public SdiForm MainSDIForm;
        public BaseWPFPopupcontrol(int height, int width, SdiForm mainForm)
        {
            MainSDIForm = mainForm;
            Height = height;
            Width = width;
        }

        public BaseWPFPopupcontrol()
        {

        }

        protected virtual void OnControlClosed(FormClosingEventArgs e)
        {
            try
            {
                // Copying the delegate first means a handler removed between the null check and
                // the call cannot cause a null invocation.
                EventHandler<FormClosingEventArgs> handler = ControlClosed;
                if (handler != null)
                    handler(this, e);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

// Stand-in for the AxSHDocVw interop assembly (the IE WebBrowser ActiveX control), written from
// the project's callers (the framework's WebBrowser control, Tortara.Framework.Controls). No IE engine is hosted: the
// control shows the address it was sent to, hands out a plain document object for it, and raises
// DocumentComplete once the navigation is "done", so the caller's code runs as it would.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxSHDocVw
{
    public class DWebBrowserEvents2_DocumentCompleteEvent
    {
        public object pDisp;
        public object uRL;

        public DWebBrowserEvents2_DocumentCompleteEvent(object pDisp, object uRL)
        {
            this.pDisp = pDisp;
            this.uRL = uRL;
        }
    }

    public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);

    public class AxWebBrowser : Control, ISupportInitialize, SHDocVw.IWebBrowser2
    {
        private mshtml.HTMLDocumentClass document;
        private bool completePending;

        public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;

        public AxWebBrowser()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = SystemColors.Window;
        }

        /// <summary>The persisted ActiveX state from the designer; kept, nothing reads it.</summary>
        [Browsable(false)]
        public AxHost.State OcxState { get; set; }

        /// <summary>The document of the last navigation (an mshtml.HTMLDocument), or null before any.</summary>
        [Browsable(false)]
        public object Document => document;

        /// <summary>
        /// Opens the address: the old document is replaced, and DocumentComplete follows once the
        /// control's message loop runs (or when its window is created, if it has none yet).
        /// </summary>
        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            document = new mshtml.HTMLDocumentClass(URL);
            Invalidate();
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(RaiseDocumentComplete));
            else
                completePending = true;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (completePending)
            {
                completePending = false;
                BeginInvoke(new MethodInvoker(RaiseDocumentComplete));
            }
        }

        private void RaiseDocumentComplete()
        {
            if (document != null)
                DocumentComplete?.Invoke(this, new DWebBrowserEvents2_DocumentCompleteEvent(document, document.url));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (document != null && document.url != "about:blank")
                TextRenderer.DrawText(e.Graphics, document.url, Font, ClientRectangle, SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}

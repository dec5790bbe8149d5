/*
 * Wraps the ActiveX web browser in a UserControl that can either navigate to a URL or show an HTML
 * string. LoadHtml stores the string and navigates to about:blank; when that blank document
 * completes, DocumentComplete streams the stored HTML into it through
 * WebBrowserHelper.LoadDocument. In Local link mode the same handler hooks the document's onclick
 * through a DHTMLEventHandler, so clicks on anchors, or on images inside them, raise ClickHtmlLink
 * with the href. NavigateUrl resets the _documentComplete counter before each navigation, so only
 * the first completion afterwards gets this treatment. Exceptions inside each public and handler
 * method are caught and dropped.
 */
using System;

using System.Windows.Forms;

using mshtml;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using AxSHDocVw;
using SHDocVw;

namespace Tortara.Framework.Controls
{
    public class WebBrowser : UserControl
    {
        #region "Members"
        private System.ComponentModel.Container components = null;
        private AxSHDocVw.AxWebBrowser axWebBrowser;

        private string _html;

        public enum LinkNavigation
        {
            Local,
            Remote
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public event ClickHtmlLinkEventHandler ClickHtmlLink;

        private LinkNavigation _linkNavigation = LinkNavigation.Remote;

        /// <summary>
        /// Set to 1 before each navigation and increased after the first handled DocumentComplete.
        /// Only that first completed document gets pending HTML loaded and click interception;
        /// later ones are ignored.
        /// </summary>
        private int _documentComplete = 1;
        #endregion

        #region "Public"
        /// <summary>
        /// Docking after InitializeComponent makes the browser fill the whole control, replacing
        /// the designer's fixed location and size.
        /// </summary>
        public WebBrowser()
        {
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();
                this.axWebBrowser.Dock = DockStyle.Fill;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Leaves the link mode as it was last set, so after LoadHtml a plain Navigate still
        /// intercepts clicks.
        /// </summary>
        public void Navigate(string url)
        {
            try
            {
                this.NavigateUrl(url);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The mode is stored before navigating because DocumentComplete reads it when the new page
        /// finishes.
        /// </summary>
        public void Navigate(string url, LinkNavigation navigation)
        {
            try
            {
                this._linkNavigation = navigation;

                this.NavigateUrl(url);
            }
            catch (Exception)
            {
            }
        }

        // With this function we can set the HTML to the Browser
        public void LoadHtml(string html)
        {
            try
            {
                // Cambio el LinkNavigation porque estoy cargando un HTML fijo 
                this._linkNavigation = LinkNavigation.Local;

                // Held until the blank page completes; DocumentComplete clears it after loading so
                // a later navigation does not load it again.
                this._html = html;

                // Navego a una pagina en blanco y una vez finalizado esto, en
                // el evento DocumentComplete, cargo el HTML que realmente me interesa
                this.NavigateUrl("about:blank");
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region "Browser"
        /// <summary>
        /// Only the first completion after a NavigateUrl call is handled. For example, after
        /// LoadHtml the blank page completes with the counter at 1, the HTML is loaded and the
        /// counter becomes 2, so any further completions are skipped.
        /// </summary>
        private void DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
        {
            try
            {
                if (this._documentComplete == 1)
                {
                    // Get the document
                    HTMLDocument htmlDocument = (HTMLDocument)axWebBrowser.Document;

                    // Null after a plain Navigate, so the navigated page is left as the browser
                    // loaded it.
                    if (this._html != null)
                    {
                        // Load the HTML
                        WebBrowserHelper.LoadDocument(ref htmlDocument, this._html);
                        // Clearing here keeps the same HTML from being written into a page reached
                        // by a later Navigate.
                        this._html = null;
                    }

                    // If the LinkNavigation = Local, I have to interecept the click ovent are the links.
                    if (this._linkNavigation == LinkNavigation.Local)
                    {
                        // The wrapper keeps the document so that, when IE invokes it, it can read
                        // the current event from the document's window.
                        DHTMLEventHandler clickHandler = new DHTMLEventHandler(htmlDocument);
                        clickHandler.Handler = new DHTMLEvent(this.ClickEventHandler);
                        ((DispHTMLDocument)htmlDocument).onclick = clickHandler;
                    }

                    // Increase the _documentComplete because next time I dont need to load the page
                    this._documentComplete++;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Looks at the tag of the clicked element. An IMG is taken to sit directly inside an
        /// anchor, whose href is read from the parent. An A gives its own href. Any other element
        /// raises no event.
        /// </summary>
        private void ClickEventHandler(IHTMLEventObj e)
        {
            try
            {
                ClickHtmlLinkEventArgs args = new ClickHtmlLinkEventArgs();
                HTMLAnchorElementClass anchor;

                if (e.srcElement.tagName == "IMG")
                {
                    anchor = (HTMLAnchorElementClass)e.srcElement.parentElement;
                    args.Href = anchor.href;

                    this.ClickHtmlLink(this, args);
                }
                else if (e.srcElement.tagName == "A")
                {
                    anchor = (HTMLAnchorElementClass)e.srcElement;
                    args.Href = anchor.href;

                    this.ClickHtmlLink(this, args);
                }

                // Setting returnValue to false cancels the browser's default action, so the link
                // is not followed; it is reached for clicks on any element of the document.
                e.returnValue = false;
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region "Override"
        /// <summary>
        /// Only the designer container is disposed here; base.Dispose disposes the child controls,
        /// the ActiveX browser among them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region "Private"
        /// <summary>
        /// Resetting the counter to 1 before each navigation lets DocumentComplete act on the next
        /// page's first completion.
        /// </summary>
        private void NavigateUrl(string url)
        {
            try
            {
                // Navigate to a URL
                object objectNull = new object();

                this._documentComplete = 1;

                this.axWebBrowser.Navigate(url,
                    ref objectNull,
                    ref objectNull,
                    ref objectNull,
                    ref objectNull);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Restores the ActiveX control's saved state from the resources and subscribes
        /// DocumentComplete, which drives HTML loading and click hooking.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebBrowser));
            this.axWebBrowser = new AxSHDocVw.AxWebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser)).BeginInit();
            this.SuspendLayout();
            // 
            // axWebBrowser
            // 
            this.axWebBrowser.Enabled = true;
            this.axWebBrowser.Location = new System.Drawing.Point(15, 25);
            this.axWebBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser.OcxState")));
            this.axWebBrowser.Size = new System.Drawing.Size(99, 81);
            this.axWebBrowser.TabIndex = 0;
            this.axWebBrowser.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.DocumentComplete);
            // 
            // WebBrowser
            // 
            this.Controls.Add(this.axWebBrowser);
            this.Name = "WebBrowser";
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser)).EndInit();
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Signature of ClickHtmlLink; the args carry the href of the clicked link.
    /// </summary>
    public delegate void ClickHtmlLinkEventHandler(object sender, ClickHtmlLinkEventArgs e);

    #region "ClickHtmlLinkEventArgs"
    public class ClickHtmlLinkEventArgs : EventArgs
    {
        #region "Members"
        private string _href;
        #endregion

        #region "Propertys"
        public string Href
        {
            get
            {
                try
                {
                    return this._href;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            set
            {
                try
                {
                    this._href = value;
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion
    }
    #endregion

    #region "WebBrowserHelper"
    /// <summary>
    /// Stateless static helpers for writing HTML into an MSHTML document.
    /// </summary>
    public class WebBrowserHelper
    {
        #region "Utils"
        /// <summary>
        /// Wraps an HGLOBAL block in a COM stream. With PreserveSig false a failing HRESULT becomes
        /// an exception, and fDeleteOnRelease set to 1 makes the stream free the block when it is
        /// released.
        /// </summary>
        [DllImport("ole32.dll", PreserveSig = false)]
        public static extern void CreateStreamOnHGlobal(IntPtr hGlobal, int fDeleteOnRelease, out UCOMIStream pStream);

        public static void LoadDocument(ref mshtml.HTMLDocument htmlDocument, string html)
        {
            try
            {
                // Get the IPersistStreamInit interface from the document
                IPersistStreamInit persistStreamInit = (IPersistStreamInit)htmlDocument;

                // Create a new stream and copy the string to it
                UCOMIStream pstm = null;

                // StringToHGlobalAnsi copies the HTML as a null-terminated ANSI string, so
                // characters outside the current ANSI code page may not come through unchanged.
                WebBrowserHelper.CreateStreamOnHGlobal(Marshal.StringToHGlobalAnsi(html), 1, out pstm);

                // Load the HTML from the stream
                persistStreamInit.Load(pstm);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
    #endregion

    #region "DHTMLEventHandler"
    public delegate void DHTMLEvent(IHTMLEventObj e);

    /// <summary>
    /// Assigning an instance to a DHTML event property such as onclick makes IE call the member
    /// marked DispId 0 when the event fires.
    /// </summary>
    public class DHTMLEventHandler
    {
        public DHTMLEvent Handler;
        private HTMLDocument Document;
        #region "Constructor"

        public DHTMLEventHandler(HTMLDocument doc)
        {
            try
            {
                this.Document = doc;
            }
            catch (Exception)
            {
            }
        }
        #endregion

        // When the event happens, Windows Forms calls this Call 
        // method. The Call method raises our own Handler delegate 
        // to keep all the information about the event
        [DispId(0)]
        public void Call()
        {
            try
            {
                // Call receives no arguments, so the event object is read from the document's
                // window at call time; if Handler is null the call throws and the exception is
                // swallowed.
                this.Handler(((DispHTMLDocument)this.Document).parentWindow.@event);
            }
            catch (Exception)
            {
            }
        }
    }
    #endregion
}

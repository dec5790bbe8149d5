// Stand-in for the mshtml interop assembly (the IE document object model), written from the
// project's callers: the framework's WebBrowser control (Tortara.Framework.Controls) and the report viewer's zoom
// extension (Tortara.Framework.Report). There is no IE engine here: a document is a plain object that holds no page,
// its window runs no script, and no DHTML events fire.
using System;

namespace mshtml
{
    /// <summary>An element of a document: its tag name and the element that contains it.</summary>
    public interface IHTMLElement
    {
        string tagName { get; }
        IHTMLElement parentElement { get; }
    }

    /// <summary>A DHTML event: the element it happened on, and whether its default action runs.</summary>
    public interface IHTMLEventObj
    {
        IHTMLElement srcElement { get; }
        object returnValue { get; set; }
    }

    /// <summary>A document's window: the event being dispatched and script execution.</summary>
    public interface IHTMLWindow2
    {
        IHTMLEventObj @event { get; }
        object execScript(string code, string language);
    }

    public interface IHTMLDocument2
    {
        IHTMLWindow2 parentWindow { get; }
    }

    public interface DispHTMLDocument
    {
        IHTMLWindow2 parentWindow { get; }
        object onclick { get; set; }
    }

    /// <summary>The document of a browser control.</summary>
    public interface HTMLDocument : DispHTMLDocument
    {
    }

    /// <summary>An anchor (A) element.</summary>
    public class HTMLAnchorElementClass : IHTMLElement
    {
        public HTMLAnchorElementClass(string href, IHTMLElement parentElement)
        {
            this.href = href;
            this.parentElement = parentElement;
        }

        public string href { get; }

        public string tagName => "A";

        public IHTMLElement parentElement { get; }
    }

    /// <summary>
    /// The document a stand-in browser hands out: it keeps the address it was opened at; its
    /// window has no current event and runs no script (there is no script engine).
    /// </summary>
    public class HTMLDocumentClass : HTMLDocument, IHTMLDocument2
    {
        private readonly HTMLWindow2Class window = new HTMLWindow2Class();

        public HTMLDocumentClass(string url)
        {
            this.url = url;
        }

        public string url { get; }

        public IHTMLWindow2 parentWindow => window;

        /// <summary>The click handler the host attaches; nothing clicks here, so it is only kept.</summary>
        public object onclick { get; set; }

        private class HTMLWindow2Class : IHTMLWindow2
        {
            public IHTMLEventObj @event => null;

            public object execScript(string code, string language) => null;
        }
    }
}

// Stand-in for Actipro's DockableWindow library, written from the project's callers (the
// framework's SdiForm and SdiChildDoc, Tortara.Framework.Forms, and the client's MainForm, Solsalio.Client): the windows a
// DWManager hosts, their events and collections. A window's child control sits in a tab page of
// the manager: document windows in the document tabs, tool windows in a container docked to a side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.DockableWindow
{
    public delegate void DWDocumentWindowEventHandler(object sender, DWDocumentWindowEventArgs e);

    public class DWDocumentWindowEventArgs : EventArgs
    {
        public DWDocumentWindowEventArgs(DWDocumentWindow documentWindow)
        {
            DocumentWindow = documentWindow;
        }

        public DWDocumentWindow DocumentWindow { get; }
    }

    /// <summary>Asks the handler for the child control of the tool window with the given key.</summary>
    public class DWGetChildEventArgs : EventArgs
    {
        public DWGetChildEventArgs(string key)
        {
            Key = key;
        }

        public string Key { get; }

        public Control Control { get; set; }
    }

    /// <summary>Docked: shown at its side. AutoHide: unpinned, shown as a tab on the side strip
    /// and slid out over the workspace when that tab is clicked.</summary>
    public enum DWToolWindowState
    {
        Docked,
        AutoHide
    }

    /// <summary>A window of the manager: key, caption, image and the child control it hosts.</summary>
    public abstract class DWWindowBase
    {
        internal readonly DWManager manager;
        internal readonly TabPage page;
        private Image image;

        internal DWWindowBase(DWManager manager, string key, string text, Control child)
        {
            this.manager = manager;
            Key = key;
            Child = child;
            page = new TabPage(text ?? "") { Tag = this, UseVisualStyleBackColor = true };
            if (child != null)
            {
                child.Dock = DockStyle.Fill;
                // a document's child joins its tab once the tab is on the form (CreateDocumentWindow)
                if (!(this is DWDocumentWindow))
                    page.Controls.Add(child);
            }
        }

        public string Key { get; set; }

        public Control Child { get; }

        public string Text
        {
            get { return page.Text; }
            set
            {
                page.Text = value ?? "";
                OnAppearanceChanged();
            }
        }

        /// <summary>The image shown on the window's tab; the getter gives back the image set.</summary>
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                manager.SetTabImage(page, value);
                OnAppearanceChanged();
            }
        }

        public abstract void Activate();

        public abstract void Hide();

        internal virtual void OnAppearanceChanged()
        {
        }
    }

    /// <summary>A window of the document area.</summary>
    public abstract class ContentDocument : DWWindowBase
    {
        internal ContentDocument(DWManager manager, string key, string text, Control child)
            : base(manager, key, text, child)
        {
        }
    }

    /// <summary>A document shown as a tab in the manager's document area.</summary>
    public class DWDocumentWindow : ContentDocument
    {
        internal DWDocumentWindow(DWManager manager, string key, string text, Control child)
            : base(manager, key, text, child)
        {
        }

        /// <summary>Selects the document's tab.</summary>
        public override void Activate()
        {
            manager.ActivateDocument(this);
        }

        /// <summary>Closes the document: it leaves Documents, with DocumentWindowClosing and
        /// DocumentWindowClosed raised around its removal.</summary>
        public override void Hide()
        {
            manager.CloseDocument(this);
        }
    }

    /// <summary>A tool window: a tab of a container docked to a side of the manager.</summary>
    public class DWToolWindow : DWWindowBase
    {
        internal ToolWindowContainer container;
        internal bool hidden;
        private string titleBarText;

        internal DWToolWindow(DWManager manager, string key, string text, Control child)
            : base(manager, key, text, child)
        {
        }

        /// <summary>The caption of the container's title bar while this window is selected
        /// (the window's Text until set).</summary>
        public string TitleBarText
        {
            get { return titleBarText ?? Text; }
            set
            {
                titleBarText = value;
                OnAppearanceChanged();
            }
        }

        /// <summary>True while the window is docked (pinned or on the auto-hide strip) and not hidden.</summary>
        public bool Visible => container != null && !hidden;

        /// <summary>The state of the container the window is in (all its tabs pin and unpin together).</summary>
        public DWToolWindowState State
        {
            get { return container != null ? container.State : DWToolWindowState.Docked; }
            set
            {
                if (container == null)
                    container = new ToolWindowContainer(manager, DockStyle.Left, new Size(200, 200), this);
                container.SetState(value);
            }
        }

        /// <summary>Docks the window to a side of the manager in a container of its own; the
        /// width (left/right) or height (top/bottom) of size is the container's.</summary>
        public void DockTo(DWManager manager, DockStyle dockStyle, Size size)
        {
            container?.Remove(this);
            hidden = false;
            new ToolWindowContainer(manager, dockStyle, size, this);
        }

        /// <summary>Adds the window as another tab of the target window's container.</summary>
        public void Attach(DWToolWindow target)
        {
            if (target == this)
                return;
            if (target.container == null)
                target.container = new ToolWindowContainer(manager, DockStyle.Left, new Size(200, 200), target);
            container?.Remove(this);
            hidden = false;
            target.container.Add(this);
        }

        /// <summary>Shows the window again if hidden, selects its tab and, when unpinned, slides it out.</summary>
        public override void Activate()
        {
            hidden = false;
            container?.ShowWindow(this);
        }

        /// <summary>Takes the window's tab out of its container; Activate brings it back.</summary>
        public override void Hide()
        {
            hidden = true;
            container?.HideWindow(this);
        }

        internal override void OnAppearanceChanged()
        {
            container?.RefreshAppearance();
        }

        /// <summary>Takes the window out of the manager (it is made again under its key).</summary>
        internal void Remove(Control keepChild)
        {
            container?.Remove(this);
            manager.ToolWindows.Remove(this);
            manager.SetTabImage(page, null);
            if (Child != null && Child.Parent == page)
            {
                page.Controls.Remove(Child);
                if (Child != keepChild)
                    Child.Dispose();
            }
            page.Dispose();
        }
    }

    /// <summary>The manager's document windows, in tab order.</summary>
    public class DWDocumentWindowCollection : IEnumerable<DWDocumentWindow>
    {
        private readonly List<DWDocumentWindow> items = new List<DWDocumentWindow>();

        internal DWDocumentWindowCollection()
        {
        }

        public int Count => items.Count;

        public DWDocumentWindow this[int index] => items[index];

        internal void Add(DWDocumentWindow window) => items.Add(window);

        internal bool Remove(DWDocumentWindow window) => items.Remove(window);

        internal bool Contains(DWDocumentWindow window) => items.Contains(window);

        /// <summary>Enumerates a copy, so a window may be closed while the list is walked.</summary>
        public IEnumerator<DWDocumentWindow> GetEnumerator() => new List<DWDocumentWindow>(items).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The manager's tool windows, in the order they were created.</summary>
    public class DWToolWindowCollection : IEnumerable<DWToolWindow>
    {
        private readonly List<DWToolWindow> items = new List<DWToolWindow>();

        internal DWToolWindowCollection()
        {
        }

        public int Count => items.Count;

        public DWToolWindow this[int index] => items[index];

        /// <summary>The index of the tool window with the given key, or -1.</summary>
        public int IndexOf(string key) => items.FindIndex(w => w.Key == key);

        internal void Add(DWToolWindow window) => items.Add(window);

        internal void Remove(DWToolWindow window) => items.Remove(window);

        public IEnumerator<DWToolWindow> GetEnumerator() => new List<DWToolWindow>(items).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

// Stand-in for Actipro's DockableWindow library, written from the project's callers (the
// framework's SdiForm and SdiChildDoc, Tortara.Framework.Forms, and the client's MainForm, Solsalio.Client): the manager that is
// the main window's whole workspace. Document windows are tabs of its document area (with a close
// button for the active one); tool windows sit in containers docked to its sides, which pin and
// unpin (auto-hide strip); with no document open, the workspace shows its colour, the manager's
// background image and the workspace child.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.DockableWindow
{
    public class DWManager : Control
    {
        private readonly DWDocumentWindowCollection documents = new DWDocumentWindowCollection();
        private readonly DWToolWindowCollection toolWindows = new DWToolWindowCollection();
        private readonly WorkspacePanel workspace;
        private readonly Panel documentArea;
        private readonly TabControl documentTabs;
        private readonly Label closeButton;
        private readonly Timer autoHideTimer;
        internal readonly ImageList tabImages;
        internal readonly List<ToolWindowContainer> containers = new List<ToolWindowContainer>();
        private DWDocumentWindow activeDocument;
        private Control workspaceChild;
        private bool syncing;
        private bool layoutLoaded;
        private int nextImageKey;

        public event EventHandler ActiveDocumentChanged;
        public event DWDocumentWindowEventHandler DocumentWindowClosing;
        public event DWDocumentWindowEventHandler DocumentWindowClosed;
        public event CancelEventHandler DocumentContainerCloseButtonClicked;
        public event EventHandler LayoutLoaded;

        public DWManager()
        {
            tabImages = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };

            workspace = new WorkspacePanel { Dock = DockStyle.Fill, BackColor = SystemColors.AppWorkspace };

            documentTabs = new TabControl { Dock = DockStyle.Fill, ImageList = tabImages };
            documentTabs.SelectedIndexChanged += (s, e) => SyncActiveDocument(false);

            closeButton = new Label
            {
                Text = "x",
                TextAlign = ContentAlignment.MiddleCenter,
                Size = new Size(18, 18),
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                Cursor = Cursors.Hand
            };
            closeButton.Click += CloseButton_Click;

            documentArea = new Panel { Dock = DockStyle.Fill, Visible = false };
            documentArea.Controls.Add(closeButton);
            documentArea.Controls.Add(documentTabs);
            documentArea.Resize += (s, e) => closeButton.Location = new Point(documentArea.ClientSize.Width - closeButton.Width - 2, 1);

            autoHideTimer = new Timer { Interval = 400 };
            autoHideTimer.Tick += AutoHideTimer_Tick;

            Controls.Add(documentArea);
            Controls.Add(workspace);
        }

        #region Properties

        /// <summary>The open document windows.</summary>
        [Browsable(false)]
        public DWDocumentWindowCollection Documents => documents;

        /// <summary>The tool windows, found by key with IndexOf.</summary>
        [Browsable(false)]
        public DWToolWindowCollection ToolWindows => toolWindows;

        /// <summary>The document whose tab is selected, or null when none is open.</summary>
        [Browsable(false)]
        public DWDocumentWindow ActiveDocument => activeDocument;

        /// <summary>The images that the image indexes of CreateDocumentWindow and CreateToolWindow refer to.</summary>
        public ImageList ImageList { get; set; }

        /// <summary>The colour of the workspace shown when no document is open; Transparent lets
        /// the manager's background image show.</summary>
        public Color WorkspaceBackColor
        {
            get { return workspace.BackColor; }
            set { workspace.BackColor = value; }
        }

        /// <summary>The control shown in the workspace (behind the documents); null removes it.</summary>
        [Browsable(false)]
        public Control WorkspaceChild
        {
            get { return workspaceChild; }
            set
            {
                if (workspaceChild == value)
                    return;
                if (workspaceChild != null && workspaceChild.Parent == workspace)
                    workspace.Controls.Remove(workspaceChild);
                workspaceChild = value;
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    workspace.Controls.Add(value);
                }
            }
        }

        /// <summary>The number of steps an unpinned tool window slides out in.</summary>
        public int AutoHideShowSteps { get; set; } = 5;

        /// <summary>The number of steps an unpinned tool window slides back in.</summary>
        public int AutoHideHideSteps { get; set; } = 5;

        #endregion

        #region Documents

        /// <summary>Opens a document window hosting child as a new tab; imageIndex picks its
        /// image from ImageList. The first document opened becomes the active one.</summary>
        public DWDocumentWindow CreateDocumentWindow(string key, string text, int imageIndex, Control child)
        {
            DWDocumentWindow window = new DWDocumentWindow(this, key, text, child);
            if (ImageList != null && imageIndex >= 0 && imageIndex < ImageList.Images.Count)
                window.Image = ImageList.Images[imageIndex];
            documents.Add(window);
            documentArea.Visible = true;
            documentArea.BringToFront();
            // the page on the form first, so the screen's own layout finds the main window; the
            // screen is activated once it is in its tab (Mono selects the first page on Add)
            syncing = true;
            try
            {
                documentTabs.TabPages.Add(window.page);
                if (child != null)
                    window.page.Controls.Add(child);
                if (documents.Count == 1)
                    documentTabs.SelectedTab = window.page;
            }
            finally
            {
                syncing = false;
            }
            SyncActiveDocument(false);
            return window;
        }

        internal void ActivateDocument(DWDocumentWindow window)
        {
            if (!documents.Contains(window))
                return;
            if (documentTabs.SelectedTab != window.page)
                documentTabs.SelectedTab = window.page;
            SyncActiveDocument(false);
        }

        internal void CloseDocument(DWDocumentWindow window)
        {
            if (!documents.Contains(window))
                return;
            DWDocumentWindowEventArgs args = new DWDocumentWindowEventArgs(window);
            DocumentWindowClosing?.Invoke(this, args);

            bool wasActive = window == activeDocument;
            int index = documentTabs.TabPages.IndexOf(window.page);
            documents.Remove(window);
            syncing = true;
            try
            {
                documentTabs.TabPages.Remove(window.page);
                if (documentTabs.TabCount > 0 && documentTabs.SelectedIndex < 0)
                    documentTabs.SelectedIndex = Math.Min(Math.Max(index, 0), documentTabs.TabCount - 1);
            }
            finally
            {
                syncing = false;
            }
            if (wasActive)
                activeDocument = null;
            documentArea.Visible = documents.Count > 0;

            DocumentWindowClosed?.Invoke(this, args);

            SetTabImage(window.page, null);
            window.page.Dispose();
            SyncActiveDocument(wasActive);
        }

        /// <summary>Makes ActiveDocument follow the selected tab, raising ActiveDocumentChanged
        /// when it changes (or when the active document was just closed).</summary>
        private void SyncActiveDocument(bool changed)
        {
            if (syncing)
                return;
            DWDocumentWindow selected = documentTabs.SelectedTab?.Tag as DWDocumentWindow;
            if (selected != activeDocument)
            {
                activeDocument = selected;
                changed = true;
            }
            if (changed)
                ActiveDocumentChanged?.Invoke(this, EventArgs.Empty);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            DocumentContainerCloseButtonClicked?.Invoke(this, args);
            if (!args.Cancel && activeDocument != null)
                CloseDocument(activeDocument);
        }

        #endregion

        #region Tool windows

        /// <summary>Makes a tool window hosting child, not docked until DockTo or Attach; an
        /// existing window with the same key is replaced. imageIndex (an int) picks its image
        /// from ImageList.</summary>
        public DWToolWindow CreateToolWindow(string key, string text, object imageIndex, Control child)
        {
            int existing = toolWindows.IndexOf(key);
            if (existing >= 0)
                toolWindows[existing].Remove(child);
            DWToolWindow window = new DWToolWindow(this, key, text, child);
            if (imageIndex is int index && ImageList != null && index >= 0 && index < ImageList.Images.Count)
                window.Image = ImageList.Images[index];
            toolWindows.Add(window);
            return window;
        }

        /// <summary>Slides every unpinned tool window that is out back to its strip;
        /// immediate skips the animation.</summary>
        public void HideAllAutoHideToolWindows(bool immediate)
        {
            foreach (ToolWindowContainer container in containers.ToArray())
                container.SlideIn(!immediate);
        }

        internal void AddContainer(ToolWindowContainer container)
        {
            containers.Add(container);
            Controls.Add(container.Splitter);
            Controls.Add(container);
            Controls.Add(container.Strip);
            ArrangeSides();
        }

        internal void RemoveContainer(ToolWindowContainer container)
        {
            containers.Remove(container);
            Controls.Remove(container.Strip);
            Controls.Remove(container);
            Controls.Remove(container.Splitter);
            UpdateAutoHideTimer();
        }

        /// <summary>Keeps the side containers last in the child order, so they dock before (outside)
        /// the filled document area, workspace and any control the form added; the first container
        /// docked is outermost, its strip outside it and its splitter inside.</summary>
        internal void ArrangeSides()
        {
            for (int i = containers.Count - 1; i >= 0; i--)
            {
                ToolWindowContainer container = containers[i];
                container.Splitter.SendToBack();
                container.SendToBack();
                container.Strip.SendToBack();
            }
            foreach (ToolWindowContainer container in containers)
                if (container.SlidOut)
                    container.BringToFront();
        }

        internal void UpdateAutoHideTimer()
        {
            autoHideTimer.Enabled = containers.Exists(c => c.SlidOut);
        }

        /// <summary>Slides an unpinned window back in once the mouse and focus have left it.</summary>
        private void AutoHideTimer_Tick(object sender, EventArgs e)
        {
            foreach (ToolWindowContainer container in containers.ToArray())
            {
                if (!container.SlidOut || container.ContainsFocus)
                    continue;
                Point mouse = PointToClient(MousePosition);
                if (!container.Bounds.Contains(mouse) && !container.Strip.Bounds.Contains(mouse))
                    container.SlideIn(true);
            }
            UpdateAutoHideTimer();
        }

        #endregion

        /// <summary>Shows image on a tab through the manager's own tab image list (a copy, so the
        /// caller may dispose its image); null removes it.</summary>
        internal void SetTabImage(TabPage page, Image image)
        {
            if (string.IsNullOrEmpty(page.ImageKey))
            {
                if (image == null)
                    return;
                page.ImageKey = "tab" + (nextImageKey++);
            }
            string key = page.ImageKey;
            if (tabImages.Images.ContainsKey(key))
                tabImages.Images.RemoveByKey(key);
            if (image != null)
                tabImages.Images.Add(key, new Bitmap(image));
            page.ImageKey = key;
            page.Invalidate();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (containers.Count > 0 && !(e.Control is ToolWindowContainer) && !(e.Control is Splitter) && !(e.Control is AutoHideStrip))
                ArrangeSides();
        }

        /// <summary>The first layout of the manager is in place once its window exists.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!layoutLoaded)
            {
                layoutLoaded = true;
                LayoutLoaded?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                autoHideTimer.Dispose();
            base.Dispose(disposing);
            if (disposing)
                tabImages.Dispose();
        }

        /// <summary>The workspace behind the documents; it may be transparent.</summary>
        private class WorkspacePanel : Panel
        {
            public WorkspacePanel()
            {
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            }
        }
    }
}

/*
 * Shows a pane of web-link tasks that open their URL in a web view document hosted by the parent
 * form, optionally drawn over a vertical colour gradient. RefreshWebLinks rebuilds the task list,
 * storing each URL in the task's Tag, and TaskPane_Click reads that Tag back and hands it to the
 * parent SdiForm. The gradient is painted into a bitmap on construction and again on each pane
 * resize. RepaintBackground rethrows errors as TortaraException, while the handlers and
 * RefreshWebLinks catch everything and show it through Error.Show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ExplorerTaskPane;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Resource;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Common;

namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Side bar that lists web links and opens the selected link in a web view.
	/// </summary>
	public class WebLinkSideBar : System.Windows.Forms.UserControl
	{
        #region Private and Protected members ...

        private Images images = new Images();
        /// <summary>
        /// Prefix pushed onto TortaraException call stacks by every method below.
        /// </summary>
        private string CLASS_NAME = "WebLinkSideBar";
        /// <summary>
        /// Gradient end colours; left as Color.Empty by the parameterless constructor, so
        /// RepaintBackground then draws nothing.
        /// </summary>
        System.Drawing.Color _backgroundTop;
        System.Drawing.Color _backgroundBottom;
        /// <summary>
        /// Scratch reference to the task being built in RefreshWebLinks; it keeps pointing at the
        /// last one created.
        /// </summary>
        Xceed.SmartUI.Controls.ExplorerTaskPane.Task NewTask;
        /// <summary>
        /// Bitmap currently set as the pane's background, kept so the next repaint can dispose it.
        /// </summary>
        private Bitmap _gradientBitmap;

        #endregion

        #region Constructor and Destructors ...

        public WebLinkSideBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        public WebLinkSideBar(Color _bgTop, Color _bgBottom)
        {
		    // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this._backgroundTop = _bgTop;
            this._backgroundBottom = _bgBottom;
            // Paints once here; later paints happen only when the pane is resized.
            RepaintBackground();

        }

        private void RepaintBackground()
        {
            string method = "RepaintBackground";

            try
            {

            // Both colours must be set and the pane must have area, since a zero width or height
            // would make the Bitmap or gradient brush throw.
            if (_backgroundTop != Color.Empty && _backgroundBottom != Color.Empty
                && paneWeblinks.Width > 0 && paneWeblinks.Height > 0)
            {
                Rectangle gradient_rectangle = paneWeblinks.ClientRectangle;

                Bitmap bmp = new Bitmap(paneWeblinks.Width, paneWeblinks.Height);
                Graphics g = Graphics.FromImage(bmp);
                // Angle 90 runs the gradient downward, from _backgroundTop at the top edge to
                // _backgroundBottom at the bottom.
                System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(gradient_rectangle, _backgroundTop, _backgroundBottom, 90);
                g.FillRectangle(brush, new Rectangle(0, 0, paneWeblinks.Width, paneWeblinks.Height));
                brush.Dispose();
                g.Dispose();
                // The new bitmap is assigned before the old one is disposed, so the pane never
                // holds a disposed image; Stretch keeps it covering the pane until the next resize
                // repaints it.
                paneWeblinks.BackgroundImage = bmp;
                if (_gradientBitmap != null) _gradientBitmap.Dispose();
                _gradientBitmap = bmp;
                paneWeblinks.BackgroundImageLayout = ImageLayout.Stretch;
            }
            }
            catch (TortaraException nex)
            {
                // Known errors get this frame added and are rethrown. Any other error is wrapped,
                // so callers only ever see TortaraException.
                nex.CallStack.Push(this.CLASS_NAME, method);
                throw nex;
            }
            catch (Exception ex)
            {
                // Wrapped with an empty message, passing the original error in.
                throw new TortaraException("", this.CLASS_NAME, method, ex);
            }
        }
        #endregion

        #region Windows Form Designer generated code

        public Xceed.SmartUI.Controls.ExplorerTaskPane.SmartExplorerTaskPane paneWeblinks;
        public Xceed.SmartUI.Controls.ExplorerTaskPane.Group grpWeblinks;
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ImageList imageList;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Disposes what was registered in components, including imageList, which was
				// created with it.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.paneWeblinks = new Xceed.SmartUI.Controls.ExplorerTaskPane.SmartExplorerTaskPane(this.components);
            this.grpWeblinks = new Xceed.SmartUI.Controls.ExplorerTaskPane.Group("Web Links");
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.paneWeblinks)).BeginInit();
            this.SuspendLayout();
            // 
            // paneWeblinks
            // 
            this.paneWeblinks.Cursor = System.Windows.Forms.Cursors.Default;
            this.paneWeblinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paneWeblinks.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.grpWeblinks});
            this.paneWeblinks.Location = new System.Drawing.Point(0, 0);
            this.paneWeblinks.Name = "paneWeblinks";
            this.paneWeblinks.Size = new System.Drawing.Size(224, 493);
            this.paneWeblinks.TabIndex = 0;
            this.paneWeblinks.Tag = "";
            this.paneWeblinks.Text = "Web Links";
            this.paneWeblinks.Resize += new System.EventHandler(this.paneWeblinks_Resize);
            this.paneWeblinks.ItemClick += new Xceed.SmartUI.SmartItemClickEventHandler(this.TaskPane_Click);
            // 
            // grpWeblinks
            // 
            this.grpWeblinks.Name = "grpWeblinks";
            this.grpWeblinks.Text = "Web Links";
            this.grpWeblinks.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.grpFavorites_Click);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // WebLinkSideBar
            // 
            this.Controls.Add(this.paneWeblinks);
            this.Name = "WebLinkSideBar";
            this.Size = new System.Drawing.Size(224, 493);
            ((System.ComponentModel.ISupportInitialize)(this.paneWeblinks)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

		#endregion

		#region Event Handler ...
		/// <summary>
		/// This method executes when the user clicks on a task.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TaskPane_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			string method = "TaskPane_Click()";

			try
			{
                // Assumes the host form is an SdiForm; otherwise the cast throws and the general
                // catch below shows the error.
                SdiForm parentForm = (SdiForm)this.ParentForm;

                // Only tasks with a Tag open anything; RefreshWebLinks stores the URL there and
                // the link text in AccessibleDescription.
                if (e.Item.Tag != null)
                {
                    // Asks the parent form to show the web view host document, passing the link
                    // text and the URL as the sole element of the string array.
                    parentForm.ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", e.Item.AccessibleDescription, null, "0", false, new string[] { e.Item.Tag.ToString() });
                }
			}
			catch(TortaraException nex)
			{
				nex.CallStack.Push(this.CLASS_NAME, method);
				Error.Show(nex);
			}
			catch(Exception ex)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, method, ex));
			}
		}

        /// <summary>
        /// Refresh the web links collection in the WebLinkSideBar
        /// </summary>
        /// <param name="webLinkItemCollection">WebLinkItemCollection</param>
        public void RefreshWebLinks(WebLinkItemCollection webLinkItemCollection)
        {
            string method = "RefreshWebLinks()";

            try
            {
                SdiForm parentForm = (SdiForm)this.ParentForm;

                // A null collection throws here and the error is shown; an empty one just clears
                // the group.
                if (webLinkItemCollection.Count > 0)
                {

                    // Existing tasks are cleared so repeated refreshes replace the list rather
                    // than append to it.
                    this.grpWeblinks.Items.Clear();

                    foreach (WebLinkItem item in webLinkItemCollection)
                    {
                        NewTask = new Task(item.LinkDescription.ToString());
                        NewTask.Tag = item.URL;

                        // Links with a null or empty URL are skipped: three items where one URL is
                        // empty produce two tasks.
                        if (NewTask.Tag != null && NewTask.Tag.ToString().Length > 0)
                        {
                            NewTask.AccessibleDescription = item.LinkDescription;
                            this.grpWeblinks.Items.Add(NewTask);
                        }
                        
                    }

                    this.paneWeblinks.Refresh();
                }
                else
                {
                    this.grpWeblinks.Items.Clear();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, method);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", this.CLASS_NAME, method, ex));
            }
        }

        /// <summary>
        /// Collapse Web Link group after opening the report so the user does not see the full list when not needed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grpFavorites_Click(object sender, SmartItemClickEventArgs e)
        {
            string method = "grpFavorites_Click()";
            try
            {
                // sender is the clicked group, so the group collapses after each click on it.
                Group g = (Group)sender;
                g.Expanded = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, method);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", this.CLASS_NAME, method, ex));
            }

        }

        /// <summary>
        /// Repaints the gradient at the pane's new size; errors rethrown by RepaintBackground are
        /// shown here rather than leaving the handler.
        /// </summary>
        private void paneWeblinks_Resize(object sender, EventArgs e)
        {
            string method = "paneWeblinks_Resize";

            try
            {
               RepaintBackground();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, method);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", this.CLASS_NAME, method, ex));
            }
        }
		#endregion

	}
}

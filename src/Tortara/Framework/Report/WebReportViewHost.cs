/*
 * Hosts a WPF report viewer inside a Windows Forms SDI child document through an ElementHost and
 * passes display requests on to it. Display serializes a ReportingDTO argument to JSON and posts
 * it to the report viewer page on the parent's server, while the other two methods hand HTML bytes
 * or a URI straight to the viewer. Each of the three display methods turns failures into a
 * TortaraException, and adds its class and method name to one that is already of that type.
 */
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Newtonsoft.Json;
using System;
using System.Web;
using System.Windows.Forms;

namespace Tortara.Framework.Report
{
    public class WebReportViewHost : SdiChildDoc
    {
        #region Member Variables
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private WebReportViewer webReportViewer1;
        private const string CLASS_NAME = "WebReportViewHost";

        #endregion Member Variables

        private void InitializeComponent()
        {
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.webReportViewer1 = new Tortara.Framework.Report.WebReportViewer();
            base.SuspendLayout();
            //
            // elementHost1
            //
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(788, 494);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = webReportViewer1;
            base.Controls.Add(this.elementHost1);
            base.Name = CLASS_NAME;
            base.ResumeLayout(false);

        }

        public WebReportViewHost()
        {
            // The viewer and host are created here, so this call must run before any display
            // method or webReportViewer1 is null.
            InitializeComponent();
        }

        public override void Display(params object[] arguments)
        {
            const string METHOD_NAME = "Display";
            try
            {
                // Only a ReportingDTO in the first slot does anything; other types are ignored,
                // and an empty array throws an IndexOutOfRangeException that the last catch wraps.
                if (arguments[0] is ReportingDTO)
                {
                    // The raw JSON is what gets posted, because PostNavigate form-encodes it
                    // itself.
                    var json = JsonConvert.SerializeObject(arguments[0]);
                    var endcod = HttpUtility.UrlEncode(json);

                    // URL of the report viewer page, on the server the client signed on to:
                    string tempPath = SdiParent.Server.TrimEnd('/') + "/ReportViewerPage";

                    Uri tempURL = new Uri(tempPath);
                    var tempURLstring = tempURL.ToString();

                    webReportViewer1.PostNavigate(tempPath, json);
                }
            }
            catch (TortaraException ne)
            {
                // The existing exception keeps its message and gains this frame on its call stack.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                // Database errors are wrapped with an empty message and this class and method
                // name, so callers only need to catch TortaraException.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        public void DisplayHTMLFromByteArray(byte[] htmlArray)
        {

            const string METHOD_NAME = "DisplayHTMLFromByteArray";
            try
            {

                webReportViewer1.DisplayHTMLFromByteArray(htmlArray);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        public void Navigate(Uri uri)
        {


            const string METHOD_NAME = "Navigate";
            try
            {

                webReportViewer1.Navigate(uri);

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
    }
}

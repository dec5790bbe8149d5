/*
 * A WPF user control wrapping a WebBrowser that loads report content in three ways: from HTML
 * bytes decoded to a string, by posting a form-encoded ReportDTO field to a URL, or by setting the
 * browser's Source to a URI. DisplayHTMLFromByteArray and Navigate wrap failures in
 * TortaraException in the same way as the host, while PostNavigate rethrows them unchanged. The
 * extension class scales the loaded page by running script in its MSHTML document.
 */
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using System;
using System.Windows.Controls;
using System.Windows;
using System.Web;
using System.Text;
using mshtml;


namespace Tortara.Framework.Report
{
    /// <summary>
    /// Interaction logic for WebReportViewer.xaml
    /// </summary>
    public partial class WebReportViewer : UserControl
    {
        public Uri TargetURI { get; set; }
        public byte[] TargetByteArray { get; set; }
        private string CLASS_NAME = "WebReportViewer";
        public WebReportViewer()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
        public void DisplayHTMLFromByteArray(byte[] htmlArray)
        {

            const string METHOD_NAME = "DisplayHTMLFromByteArray";
            try
            {

                string htmlString = "";
                try
                {
                    // Invalid UTF-8 bytes become replacement characters rather than throwing, so
                    // this catch mainly absorbs a null array and leaves htmlString empty.
                    htmlString = Encoding.UTF8.GetString(htmlArray, 0, htmlArray.Length);
                }
                catch (Exception) { }
                if (string.IsNullOrWhiteSpace(htmlString))
                {
                    //Try ASCII
                    try
                    {
                        // The ASCII fallback runs only when decoding produced nothing; a
                        // whitespace-only result has a nonzero length and is kept.
                        if (htmlString.Length == 0)
                        {
                            htmlString = Encoding.ASCII.GetString(htmlArray, 0, htmlArray.Length);
                        }
                    }
                    catch (Exception) { }
                }

                // Removing the handler before adding it keeps exactly one subscription however
                // many times this method is called.
                this.webBrowser1.Navigated -= WebBrowser1_Navigated;
                this.webBrowser1.Navigated += WebBrowser1_Navigated;
                this.webBrowser1.NavigateToString(htmlString);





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

        internal void PostNavigate(string tempURL, string reportDTOAsJSON)
        {
            try
            {
                // The collection returned here percent-encodes its values in ToString, so the body
                // becomes "ReportDTO=" followed by the encoded JSON, with quotes, braces and
                // spaces escaped.
                var postData = HttpUtility.ParseQueryString(string.Empty);
                postData.Add("ReportDTO", reportDTOAsJSON);
                var stringPostData = postData.ToString();
                byte[] postDataBytes = System.Text.Encoding.UTF8.GetBytes(stringPostData);

                // Passing post data bytes makes the browser send a POST, and the header string
                // tells the server to read the body as form fields.
                this.webBrowser1.Navigate(tempURL, null, postDataBytes, "Content-Type: application/x-www-form-urlencoded");
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void WebBrowser1_Navigated(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
        }




        public void Navigate(Uri url)
        {

            const string METHOD_NAME = "Navigate";
            try
            {

                this.webBrowser1.Source = url;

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


    public static class extensions
    {
       
        /// <summary>
        /// Zoom is formatted in the current culture, so a decimal comma is changed to a dot for
        /// JScript, turning "1,25" into "1.25"; the cast fails unless an HTML document is loaded.
        /// </summary>
        public static void SetZoom(this WebBrowser WebBrowser, double Zoom)
        {

            ((mshtml.IHTMLDocument2)WebBrowser.Document).parentWindow.execScript(
                                "document.body.style.zoom=" + Zoom.ToString().Replace(",",".") + ";", "JScript");
        }
    }


}

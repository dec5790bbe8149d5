using System.Windows.Controls;

namespace Solsalio.Client.WPF
{
    /// <summary>
    /// The WPF browser WPFBrowserHostForm hosts: shows the HTML it is given.
    /// </summary>
    public class NetWPFWebBrowser : UserControl
    {
        public MainForm MainSDIForm { get; private set; }

        public NetWPFWebBrowser(MainForm mainForm, string rawHtml)
        {
            MainSDIForm = mainForm;

            WebBrowser browser = new WebBrowser();
            Content = browser;
            if (!string.IsNullOrEmpty(rawHtml))
                browser.NavigateToString(rawHtml);
        }
    }
}

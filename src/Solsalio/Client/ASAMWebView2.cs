/*
 * Shows a web page in a WebView2 control and sends two authentication tokens as request headers on
 * the first navigation. Display passes its first argument to InitForm as the URL. InitForm builds
 * the header block, waits for the WebView2 core to be ready, then navigates with a GET request
 * carrying those headers. Display wraps any failure in a TortaraException and rethrows it.
 * InitForm instead shows its own errors, because it runs as async void. The ISolsalioForm members
 * are plain stored properties with no logic here.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Authentication.Shared;
using System;
using System.Threading;

namespace Solsalio.Client
{
    public partial class ASAMWebView2 : GenericWebView2Host, ISolsalioForm
    {
        private const string CLASS_NAME = nameof(ASAMWebView2);

        #region "Constructors"

        public ASAMWebView2()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Only arguments[0] is read, and an empty array throws IndexOutOfRangeException, which the
        /// last catch wraps. InitForm is not awaited, so this method returns at InitForm's first
        /// await and cannot see later failures.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string methodName = "Display";

            try
            {
                InitForm(arguments[0]);
            }
            catch (TortaraException nex)
            {
                // An existing TortaraException gets this frame pushed onto its call stack, so the
                // chain records each layer it passed through.
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (System.Data.SqlClient.SqlException dex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, dex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// async void means an exception raised after the first await does not reach Display's
        /// catch blocks, so it is shown here.
        /// </summary>
        private async void InitForm(string navigateURL)
        {
            string methodName = "InitForm";

            try
            {
                // For tokens A and B this gives "AuthToken:A\r\nAuthorization:Bearer B\r\n". If
                // the current principal is not a RemotePrincipal, the cast throws
                // InvalidCastException, and the general catch below shows it.
                string additionalHeaders = "AuthToken:" + ((RemotePrincipal)Thread.CurrentPrincipal).AuthenticationToken + "\r\nAuthorization:Bearer " + MasterAuthTokenSingleton.Instance.AuthToken + "\r\n";

                // CoreWebView2 and its Environment are null until this completes, so the request
                // can only be built after the await.
                await webView21.EnsureCoreWebView2Async();
                // Stream.Null supplies the empty body a GET request needs.
                var initReq = webView21.CoreWebView2.Environment.CreateWebResourceRequest(
                    navigateURL, "GET", System.IO.Stream.Null, additionalHeaders);
                webView21.CoreWebView2.NavigateWithWebResourceRequest(initReq);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (System.Data.SqlClient.SqlException dex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, dex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }



        #region ISolsalioForm Members

        /// <summary>
        /// These are explicit interface implementations, so they can only be reached through an
        /// ISolsalioForm reference.
        /// </summary>
        int ISolsalioForm.PatientID { get; set; }
        bool ISolsalioForm.IsPatientAware { get; set; }
        bool ISolsalioForm.IsDoseInfoAware { get; set; }
        bool ISolsalioForm.IsInventoryAware { get; set; }
        bool ISolsalioForm.IsPaymentInfoAware { get; set; }
        bool ISolsalioForm.NeedsPatientRefresh { get; set; }
        bool ISolsalioForm.NeedsDoseInfoRefresh { get; set; }
        bool ISolsalioForm.NeedsInventoryRefresh { get; set; }
        bool ISolsalioForm.NeedsPaymentInfoRefresh { get; set; }

        #endregion
    }
}

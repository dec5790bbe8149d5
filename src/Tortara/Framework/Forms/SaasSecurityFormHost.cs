/*
 * Hosts a WebView2 browser inside an SDI child document and points it at the URL stored in the
 * application preference "PermissionsAPIUrl". Both Display overloads call IntitForm, which waits
 * for the browser core to be ready and then sets Source. The Close button closes the document,
 * passing its Tag. Exceptions are wrapped in TortaraException with the class and method names;
 * Display rethrows them, while the event-driven methods show them to the user.
 */
#region Using Directives

using Tortara.Framework.ExceptionManagement;
using System;
using System.Data.SqlClient;

#endregion Using Directives

namespace Tortara.Framework.Forms
{
    public partial class SaasSecurityFormHost : SdiChildDoc
    {
        /// <summary>
        /// The class name.
        /// </summary>
        private const string CLASS_NAME = nameof(SaasSecurityFormHost);

        public SaasSecurityFormHost()
        {
            // Builds the designer layout: a bottom-docked panel holding the Close button and a
            // fill-docked panel holding webView21.
            InitializeComponent();
        }

        /// <summary>
        /// Displays with specified arguments.
        /// </summary>
        /// <param name="arguments">An array of arguments.</param>
        public override void Display(params object[] arguments)
        {
            string methodName = "Display";
            try
            {
                this.IntitForm();

            }
            catch (TortaraException ne)
            {
                // Pushing this frame onto the existing call stack records the path through this
                // method without wrapping the exception a second time.
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                // SqlException and any other exception are wrapped the same way, with an empty
                // message and this method's name.
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, e);
            }
        }

        public override void Display(params string[] arguments)
        {
            string methodName = nameof(Display);
            try
            {
                // Same behaviour as the object overload; the arguments do not affect what is
                // loaded.
                this.IntitForm();

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Because this method is async void, each Display returns at the first await, and
        /// exceptions raised after that await never reach Display's catch blocks, so they are shown here.
        /// </summary>
        private async void IntitForm()
        {
            string methodName = nameof(IntitForm);
            try
            {
                // Passing null uses the default environment, and awaiting first makes sure the
                // core exists before Source is assigned.
                await this.webView21.EnsureCoreWebView2Async(null);

                // A missing or non-absolute preference value makes the Uri constructor throw,
                // which is wrapped as a TortaraException below.
                this.webView21.Source = new System.Uri(SdiParent.appObject.Preferences.GetPreference("PermissionsAPIUrl"));


            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                // Errors are shown here rather than rethrown because no caller awaits this method.
                Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, se));
            }
            catch (Exception e)
            {
                Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, e));
            }
        }

        private void WebView21_CoreWebView2InitializationCompleted(object sender, Microsoft.Web.WebView2.Core.CoreWebView2InitializationCompletedEventArgs e)
        {

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            string methodName = nameof(btnClose_Click);
            try
            {
                // Tag has to be set by whoever opened this form; a null Tag throws
                // NullReferenceException, which is shown as a wrapped TortaraException.
                Close(this.Tag.ToString());
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, se));
            }
            catch (Exception ee)
            {
                Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ee));
            }
        }
    }
}

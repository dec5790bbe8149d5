/*
 * Static helpers for ASP.NET Web Forms pages: building the application's base URL, reading the
 * last segment of a URL, emitting small client scripts for focus, an Enter-key default button,
 * window closing and a popup, and checking a cookie, the browser version, email syntax and a
 * key=value attribute string. The script helpers only register or return markup, which the page
 * renders later. Methods with an ex_method name rethrow TortaraException after adding this class
 * and method to its call stack and wrap any other exception in a new TortaraException.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.Common.Forms
{
    public class ServerUtility
    {
        public ServerUtility()
        {

        }

        #region CLASS_NAME

        private static string CLASS_NAME = "ServerUtility";

        #endregion

        public static String GetApplicationPath(Page page)
        {
            string ex_method = "GetApplicationPath";

            try
            {
                String appUrlPath = null;

                if (page.Request.IsSecureConnection)
                    appUrlPath = "https://" + page.Request.Url.Host + page.Request.ApplicationPath;
                else
                    appUrlPath = "http://" + page.Request.Url.Host + page.Request.ApplicationPath;

                if (!appUrlPath.EndsWith("/"))
                    appUrlPath += "/";
                return appUrlPath;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ex_method);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, ex);
            }
        }

        /// <summary>
        /// Returns the last entry of Uri.Segments: a path of /app/page.aspx gives "page.aspx",
        /// while a path ending in a slash gives the folder with its slash, e.g. "app/". The query
        /// string is never part of a segment.
        /// </summary>
        public static String GetCurrentDocument(Uri url)
        {
            string ex_method = "GetCurrentDocument";

            try
            {
                return url.Segments[url.Segments.Length - 1];
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ex_method);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, ex);
            }
        }

        public static void SetFocus(Control control)
        {
            string ex_method = "SetFocus";

            try
            {
                // The element is looked up by the control's UniqueID. The script is registered
                // under the fixed key "Focus", and a page keeps only the first script registered
                // under a key, so only the first SetFocus call in a request takes effect.
                string script = "<SCRIPT language='javascript'>" +
                    "document.getElementById('" + control.UniqueID +
                    "').focus() </SCRIPT>";
                control.Page.RegisterStartupScript("Focus", script);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ex_method);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, ex);
            }
        }

        public static void DefaultButton(TextBox textBox, Button button)
        {
            string ex_method = "DefaultButton";

            try
            {
                // The following generates the script required to allow the ENTER key do the click
                // event of the Search button.
                StringBuilder buttonEvent = new StringBuilder();
                string newLine = System.Environment.NewLine;

                buttonEvent.Append(newLine + "<SCRIPT language='javascript'>" + newLine);
                buttonEvent.Append("function ClickButton(){" + newLine);
                // The handler acts only where document.all exists and the key code is 13 (Enter);
                // it then cancels the key's default action and clicks the button.
                buttonEvent.Append("  if(document.all){" + newLine);
                buttonEvent.Append("    if(event.keyCode == 13){" + newLine);
                buttonEvent.Append("      event.returnValue = false;" + newLine);
                buttonEvent.Append("      event.cancel = true;" + newLine);
                buttonEvent.Append("      document.getElementById('" + button.UniqueID + "').click();" + newLine);
                buttonEvent.Append("     }" + newLine);
                buttonEvent.Append("   }" + newLine);
                buttonEvent.Append("}" + newLine);
                buttonEvent.Append("</SCRIPT>");
                textBox.Attributes.Add("onkeydown", "ClickButton()");
                // Every text box wired this way calls the same ClickButton function and the script
                // key is fixed, so when several buttons are used on one page only the first
                // registered button is clicked.
                textBox.Page.RegisterStartupScript("DefaultButtonScript", buttonEvent.ToString());
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ex_method);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, ex);
            }
        }

        public static void AddWindowCloseScript(WebControl control)
        {
            control.Attributes.Add("onclick", "javascript:window.opener=window.self;window.close();");
        }

        public static string WindowCloseScript()
        {
            return "<script language=javascript>window.opener=window.self;window.close();</script>";
        }

        public static bool IsCookieValid(string name)
        {
            try
            {
                // A missing cookie or no current HTTP context throws inside the try and is
                // reported as false, as is a cookie with an empty value.
                if (HttpContext.Current.Request.Cookies[name].Value.Length > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsFeaturedBrowser(HttpBrowserCapabilities browser)
        {
            bool rslt = false;
            // True only for a browser reported as "IE" with major version 6, or 5 with a minor
            // version above 4.0: 5.5 gives true, 5.0 and 7.0 give false.
            if (browser.Browser.Equals("IE"))
            {
                if (browser.MajorVersion == 5 && browser.MinorVersion > 4.0)
                {
                    rslt = true;
                }
                if (browser.MajorVersion == 6)
                {
                    rslt = true;
                }
            }
            return rslt;
        }

        public static string BuildWindowPopupScript(string url)
        {
            // The returned script only defines PopupWindow with a fixed 650 by 500 window at
            // 100,100; the caller must render it and call PopupWindow() from the page. The url is
            // inserted as given inside a single-quoted script string.
            string features = "width=650,height=500,top=100,left=100,menubar=no,status=no,toolbar=no,scrollbars,resizable";


            return "<script language='javascript'>function PopupWindow() { window.open('" + url + "','','" + features + "'); }</script>";
        }

        // Validate Email address using Regular Expression Object
        public static bool IsValidEmailAddress(string emailAddress)
        {
            // Allows only letters, digits, underscores, dots, plus signs and hyphens before the @,
            // and a domain of letters, digits, hyphens and dots ending in a suffix of two or more letters.
            return Regex.IsMatch(emailAddress, "^([a-z_0-9\\.\\+\\-]+)@([a-z0-9\\-\\.]+[\\.][a-z]{2,})$", RegexOptions.IgnoreCase);
        }

        // AttributeString is expected to be formatted as "key1=value1;key2=value2;...."
        public static NameValueCollection ParseAttributes(string attributeString)
        {
            // NameValueCollection keeps repeated keys: "a=1;a=2" stores both values and Get("a")
            // returns "1,2". A trailing separator as in "a=1;b=2;" still yields two pairs.
            NameValueCollection attributeList = new NameValueCollection();

            // A null attributeString throws NullReferenceException here, and no exception handling
            // wraps it.
            string[] attributes = attributeString.Split(new Char[] { ';' });
            foreach (string currentAttribute in attributes)
            {
                // Each pair is split on '='; empty segments are skipped, a non-empty segment with
                // no '=' throws IndexOutOfRangeException, and text after a
                // second '=' is dropped.
                if (currentAttribute.Length == 0)
                    continue;
                string[] normalizedAttribute = currentAttribute.Split(new Char[] { '=' });
                attributeList.Add(normalizedAttribute[0], normalizedAttribute[1]);
            }

            return attributeList;
        }
    }
}

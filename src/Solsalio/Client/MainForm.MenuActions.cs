/*
 * Partial MainForm methods behind menu actions: they open the DrFirst patient summary and help
 * pages in a web-view document, render a PDMP response as HTML through a Handlebars template,
 * replace placeholder tokens in cloud page parameters, close every open document tab, and switch
 * the patient search mode. The string[] split passed to the help and DrFirst methods is read by
 * position: index 2 goes straight to ShowDoc and index 3 is parsed as a boolean, while the help
 * method also reads index 0 as the help target and index 1 as its title. Each method that opens a
 * document stores the result of ShowDoc in activeDoc. Methods that rethrow push their own frame
 * onto a TortaraException or wrap any other exception, while CloseAllTabs and the click handlers
 * show the error instead.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ActiproSoftware.DockableWindow;
using HandlebarsDotNet;
using Solsalio.Integration;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Authentication.Shared.Interfaces;
using Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst;
using Tortara.Framework.WebAPI.Shared.Classes.TortaraCloud;
using Tortara.Framework.WebAPI.Shared.TortaraCloud;
using Newtonsoft.Json;
using Xceed.SmartUI;

namespace Solsalio.Client
{
    public partial class MainForm : SdiForm, System.Windows.Forms.IMessageFilter, IReloginProvider
    {
        /// <summary>
        /// Returns false and opens nothing when the mapping check fails. It has no try block, so a
        /// short split array or a value at index 3 that Convert.ToBoolean cannot parse (anything
        /// but "True" or "False", case-insensitive) reaches the caller as a raw exception.
        /// </summary>
        private bool LoadDrFirstPatientSummary(string[] split)
        {
            if (CommonMethods.CheckDrFirstUserMapped(Server, appObject.UserID, 3, false))
            {
                if (drFirstMgr == null)
                {
                    // Created only when the field is still null, then kept and reused on later
                    // calls.
                    drFirstMgr = new DrFirstMgmt(Server, appObject.UserID, appObject.SiteName, appObject.MachineName, appObject.CodeTables, appObject.Preferences, null);
                }

                // The URL is built for the current patient, and the urlType passed with it tells
                // the host which kind of page it is loading.
                string patientSummaryURL = drFirstMgr.GetUrlPatientSummaryURL(CurrentPatientID.ToString());

                // The host form is named by its type string, and the document it opens replaces
                // whatever activeDoc held before.
                activeDoc = ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", $"DrFirst Patient Summary", CurrentPatientID.ToString(), split[2],
                Convert.ToBoolean(split[3]), new object[] { patientSummaryURL, GenericWebView2Host.urlType.eDrFirstPatientSummary});

                return true;
            }

            return false;
        }

        /// <summary>
        /// Serializing and then deserializing to a dynamic object gives the template a JSON tree,
        /// so field names in the template must match the serialized JSON names rather than the CLR
        /// members.
        /// </summary>
        private string ConvertJsonToHtml(PDMPResponse pdmpResponse)
        {
            var json = JsonConvert.SerializeObject(pdmpResponse);
            dynamic results = JsonConvert.DeserializeObject(json);
            var templateSource = GetTemplate();
            // The template is read and compiled again on every call.
            var handlebarsTemplate = Handlebars.Compile(templateSource);
            string result = handlebarsTemplate(results);

            return result;
        }

        private string GetTemplate()
        {
            return Solsalio.Client.Properties.Resources.PDMP_HANDLEBAR_TEMPLATE;
        }

        /// <summary>
        /// Only parameters whose value, as a string, exactly matches one of the tokens
        /// (case-sensitive) are replaced, each with a string. Null values and any other value are
        /// left as they are. Date results use the current culture through ToShortDateString.
        /// </summary>
        private void MapCloudPageParameterDefaultValues(ref TortaraCloudPageInfo pgInfo)
        {
            const string METHOD_NAME = "MapCloudPageParameterDefaultValues";

            try
            {
                int month, year, newMonth;

                foreach (CloudPageParameter cpp in pgInfo.PageParameters)
                {
                    // Reset on each pass because the last-month and next-month cases overwrite
                    // year. Without this, a BeginLastMonth in January would leave the previous
                    // year in place for a later BeginCurrentMonth.
                    month = DateTime.Today.Month;
                    year  = DateTime.Today.Year;

                    if (cpp.ParameterValue != null)
                    {
                        switch (cpp.ParameterValue.ToString())
                        {
                            case "%UserID%":

                                cpp.ParameterValue = appObject.UserID.ToString();

                                break;
                            case "%PatientID%":

                                cpp.ParameterValue = CurrentPatientID.ToString ();

                                break;
                            case "%Workstation%":

                                cpp.ParameterValue = appObject.MachineName;

                                break;
                            case "%PhysicalLocationID%":

                                // Reads the ID through a chain of properties; a null anywhere in
                                // it throws, and the catch below wraps it in a TortaraException.
                                cpp.ParameterValue = appObject.SiteList.UserActiveSites.CurrentLocation.ID.ToString ();

                                break;
                            case "%LoggedInSiteIDs%":

                                // The value is whatever ToString of the active site list returns.
                                cpp.ParameterValue = appObject.SiteList.UserActiveSites.ToString();

                                break;
                            case "%CurrentDate%":

                                cpp.ParameterValue = DateTime.Now.ToShortDateString();

                                break;
                            case "%CurrentDateUTC%":

                                cpp.ParameterValue = DateTime.UtcNow.ToShortDateString();

                                break;
                            case "%CurrentDateTime%":

                                cpp.ParameterValue = DateTime.Now.ToString();

                                break;
                            case "%CurrentDateTimeUTC%":

                                cpp.ParameterValue = DateTime.UtcNow.ToString();

                                break;
                            case "%BeginCurrentMonth%":
                                cpp.ParameterValue = new DateTime(year, month, 1).ToShortDateString();

                                break;
                            case "%EndCurrentMonth%":
                                // DaysInMonth supplies the last day, so February 2024 gives 29 and
                                // the date 2/29/2024 in a US culture.
                                cpp.ParameterValue = new DateTime(year, month, DateTime.DaysInMonth(year, month)).ToShortDateString();

                                break;

                            case "%BeginLastMonth%":
                                // January wraps to December of the previous year, so January 2025
                                // gives 12/1/2024.
                                if (month == 1)
                                {
                                    newMonth = 12;
                                    year     = DateTime.Today.Year - 1;
                                }
                                else
                                {
                                    newMonth = month - 1;
                                    year     = DateTime.Today.Year;
                                }

                                cpp.ParameterValue = new DateTime(year, newMonth, 1).ToShortDateString();

                                break;
                            case "%EndLastMonth%":
                                if (month == 1)
                                {
                                    newMonth = 12;
                                    year     = DateTime.Today.Year - 1;
                                }
                                else
                                {
                                    newMonth = month - 1;
                                    year     = DateTime.Today.Year;
                                }

                                // Same wrap as above, with the last day of that month, so January
                                // 2025 gives 12/31/2024 and March 2024 gives 2/29/2024.
                                cpp.ParameterValue = new DateTime(year, newMonth, DateTime.DaysInMonth(year, newMonth)).ToShortDateString();

                                break;
                            case "%BeginNextMonth%":
                                // December wraps to January of the next year, so December 2024
                                // gives 1/1/2025 and its end value 1/31/2025.
                                if (month == 12)
                                {
                                    newMonth = 1;
                                    year     = DateTime.Today.Year + 1;
                                }
                                else
                                {
                                    newMonth = month + 1;
                                    year     = DateTime.Today.Year;
                                }
                                cpp.ParameterValue = new DateTime(year, newMonth, 1).ToShortDateString();

                                break;
                            case "%EndNextMonth%":
                                if (month == 12)
                                {
                                    newMonth = 1;
                                    year     = DateTime.Today.Year + 1;
                                }
                                else
                                {
                                    newMonth = month + 1;
                                    year     = DateTime.Today.Year;
                                }

                                cpp.ParameterValue = new DateTime(year, newMonth, DateTime.DaysInMonth(year, newMonth)).ToShortDateString();

                                break;
                            case "%Tomorrow%":
                                // Based on Today, so the time of day is dropped before adding the
                                // day.
                                cpp.ParameterValue = DateTime.Today.AddDays(1).ToShortDateString();

                                break;
                        }
                    }
                }
            }
            catch (TortaraException exc)
            {
                // A framework exception already carries its context, so this method only adds its
                // own frame. Any other exception is wrapped once, so callers see only
                // TortaraException.
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;

            }
            catch (SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }


        /// <summary>
        /// A value of exactly "H-" in split[0] means no page is linked. The user is then asked, and
        /// a No opens nothing. Any other value has every "H-" removed, not only a leading one, so
        /// "H-Billing.htm" opens Server + "/WebHelp/Billing.htm" with the title "Help for " plus
        /// split[1].
        /// </summary>
        private void ShowUpsellItemHelp(string[] split)
        {
            const string METHOD_NAME = "ShowUpsellItemHelp";

            try
            {
                string url = "";
                string title = "";

                if (split[0] == "H-")
                {
                    if (MessageBox.Show("There is no help currently associated with this screen.  Would you like to go to the Main Help page?", "No Help Found", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The fallback is the main user guide under the same server's WebHelp
                        // folder.
                        url = Server + "/WebHelp/Solsalio_User_Guide.htm";
                        title = "Solsalio Help";

                        activeDoc = ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", title, CurrentPatientID.ToString(),
                            split[2], Convert.ToBoolean(split[3]), new object[] { url, GenericWebView2Host.urlType.eHelpDocumentation });
                    }
                }
                else
                {
                    url = Server + "/WebHelp/" + split[0].Replace("H-", "");
                    title = "Help for " + split[1];

                    activeDoc = ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", title, CurrentPatientID.ToString(),
                        split[2], Convert.ToBoolean(split[3]), new object[] { url, GenericWebView2Host.urlType.eHelpDocumentation });
                }
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;

            }
            catch (SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }


        /// <summary>
        /// Walks from the last document to the first, so that if closing removes documents the
        /// indexes still to visit stay valid. Each window is activated before its tabs are closed.
        /// </summary>
        private void CloseAllTabs()
        {
            const string METHOD_NAME = "CloseAllTabs()";

            try
            {
                // Close all tabs
                for (int i = dwManager.Documents.Count; i > 0; i--)
                {
                    ((DWWindowBase)dwManager.Documents[i - 1]).Activate();
                    // Assumes every document's Child is an SdiChildDoc with a non-null Tag. If one
                    // fails the cast, the error is shown and the documents not yet visited stay
                    // open.
                    SdiChildDoc cd = (SdiChildDoc)((DWWindowBase)dwManager.Documents[i - 1]).Child;

                    cd.CloseAllTabs(cd.Tag.ToString(), true);
                }

                // Cleanup all leftover work area templates
                var workAreaFolderPath = Application.StartupPath + "\\Templates\\WorkArea";

                if (Directory.Exists(workAreaFolderPath))
                {
                    var workAreaFolder = new DirectoryInfo(workAreaFolderPath);
                    // Runs only after the tab loop finishes, so an error while closing tabs leaves
                    // the WorkArea templates on disk. The delete is recursive and removes the
                    // folder itself, not only its contents.
                    workAreaFolder.Delete(recursive: true);
                }
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Shown here instead of rethrown, so the caller carries on as if the close
                // succeeded.
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (SqlException exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }



        /// <summary>
        /// Click handler that switches the search mode to patient ID. Any error is shown to the
        /// user, not raised.
        /// </summary>
        private void menuSearchByPatientID_Click(object sender, SmartItemClickEventArgs e)
        {
            const string METHOD_NAME = "menuSearchByPatientID_Click()";

            try
            {
                SetSearchOptions(SearchOptions.enuPatientID, false);

            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (SqlException exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Same as the patient ID handler, but switches the search mode to last name.
        /// </summary>
        private void menuSearchByLastName_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            const string METHOD_NAME = "menuSearchByLastName_Click()";

            try
            {
                SetSearchOptions(SearchOptions.enuLastName, false);


            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (SqlException exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }
    }
}

using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Core.Shared.Security;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Core.Site;
using System;

namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// Loads the home-company sites once, in the constructor, and keeps the subset the user's
    /// security allows. It also fills site combo boxes from a chosen collection.
    /// </summary>
    public class SiteList
    {  
        private const string CLASS_NAME = "SiteCollection";
        public SiteCollection AllHomeSites { get; set; }
        public SiteCollection AllHomeSitesAfterSecurity { get; set; }
        public SiteCollection UserActiveSites { get; set; }

        public SiteList(string server, UserGroupSecurityAccessCollection securityCol)
        {
           getSites(server, securityCol);
        }

        private void getSites(string server, UserGroupSecurityAccessCollection security)
        {
            string METHOD_NAME = "getSites";
            try
            {
                // Task.Run moves the service call onto the thread pool and .Result blocks until it
                // finishes. Any failure arrives wrapped in an AggregateException, so it reaches
                // the general handler below rather than the TortaraException clause.
                AllHomeSites = System.Threading.Tasks.Task.Run(() => SiteCollectionServiceWrapper.GetHomeCompanySites(null)).Result;

                // Starts empty. FillBoundCombo only picks a default site when the caller has
                // filled it.
                AllHomeSitesAfterSecurity = ApplySecurity(AllHomeSites, security);
                UserActiveSites = new SiteCollection();
            }

            catch(TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex; //catches there user defined enetions that use this as well as stored proedure issues
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Keeps the order of AllHomeSites and drops every site the user has no SITE_ELEMENT
        /// permission for. If no site passes, the result is an empty collection, not null.
        /// </summary>
        private SiteCollection ApplySecurity(SiteCollection AllHomeSites, UserGroupSecurityAccessCollection security )
        {
            string METHOD_NAME = "ApplySecurity";
            try
            {
                SiteCollection secCol = new SiteCollection();
                foreach (Site s in AllHomeSites)
                {
                    if (security.HasAccessPermission((short)AccessPermissionItems.SITE_ELEMENT, s.ID))
                    {
                        secCol.Add(s);
                    }
                }
                return secCol;
            }
            catch(TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex; //catches there user defined enetions that use this as well as stored proedure issues
                
            }
            catch(SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch(Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Fills a combo box made for user defaults
        /// </summary>
        /// <param name="combo">The combo box you wish to be filled</param>
        public void FillBoundCombo(NStandardCombo combo, int userDefaultSite, SiteCollection bindingCollection)
        {
            string METHOD_NAME = "FillBoundCombo";
            try
            {
                combo.DisplayMember = "Name";
                combo.ValueMember = "ID";
                combo.DataSource = bindingCollection;
            
                // With exactly one site, it is selected whatever the user's default is. With none,
                // or several and no active sites, the combo's own selection is left as it is.
                if (bindingCollection.Count == 1)
                {
                    combo.SelectedIndex = 0;
                }
                else if (UserActiveSites.Count > 0 )
                {
                    bool found = false;
                    //loop all the alotted sites looking to see
                    //if one of these sites is the user's saved
                    //site from one of these sites will be in the list
                    //of available sites and will be active and not deleted
                    //if not we set this to the default for the user combo box
                    foreach (Site u in UserActiveSites)
                    {
                        if (u.ID == userDefaultSite)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        combo.SelectedValue = userDefaultSite;
                    }
                    else
                    {
                        // Falls back to the first active site when the saved default is not among
                        // them.
                        combo.SelectedValue = UserActiveSites[0].ID;//set default as whatever is first
                    }
                }

            }
            catch (TortaraException nex) // catches the USER defined enetion and rethrows
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (SqlException sqlex)//catches all sql related errors
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME,sqlex);
            }
            catch (Exception ex) //catches everything else that isn't tortara exception
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Returns the first site flagged HomeClinic. If none is flagged, First throws, and the
        /// exception is rethrown as a TortaraException.
        /// </summary>
        public Site GetHomeSite()
        {
            string METHOD_NAME = "GetHomeSite";
            try
            {
                return AllHomeSites.Where(s => s.HomeClinic == true).First();
            }
            catch (TortaraException nex) // catches the USER defined enetion and rethrows
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (SqlException sqlex)//catches all sql related errors
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex) //catches everything else that isn't tortara exception
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
    }
}

/*
 * Loads the home company's sites once, at construction, and keeps three collections: every home
 * site, the subset the given security collection permits, and the user's active sites. The
 * active-site list starts empty and changes only through its public setter. FillBoundCombo binds a
 * combo box to a site collection and picks a starting selection from the active list. GetHomeSite
 * looks up the home clinic in the unfiltered list. Every method wraps errors in TortaraException
 * the same way, pushing this class's name and the method onto the call stack of an exception that
 * is already a TortaraException.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using System.Threading.Tasks;

using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Resource;
using Tortara.Framework.Controls;

using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Core.Site;


namespace Tortara.Framework.Remote.Shared
{
    public class SiteList
    {
        #region Fields
        /// <summary>
        /// Name recorded on TortaraException call stacks for this class.
        /// </summary>
        private const string CLASS_NAME = "SiteCollection";
        #endregion

        #region Properties
        /// <summary>
        /// All sites of the Environment.
        /// </summary>
        public SiteCollection AllHomeSites { get; set; }
        /// <summary>
        /// The user security sites from AllSites that the user has access to .
        /// </summary>
        public SiteCollection AllHomeSitesAfterSecurity { get; set; }
        /// <summary>
        /// Created empty by getSites and never added to in this class, so FillBoundCombo's
        /// active-site branch runs only after a caller assigns it.
        /// </summary>
        public SiteCollection UserActiveSites { get; set; }
        #endregion

        #region Methods
        #region constructors
        /// <summary>
        /// Instantiates an instance of the SiteList class
        /// </summary>
        /// <param name="server"></param>
        /// <param name="securityCol"></param>
        public SiteList(string server, Tortara.Framework.WebAPI.Core.Shared.Security.UserGroupSecurityAccessCollection securityCol)
        {
            // Loading happens in the constructor, so a failed service call or security check
            // throws out of new SiteList(...).
            getSites(server, securityCol);
        }

        #endregion

        #region private methods

        #region getSites
        /// <summary>
        /// This method gets all sites and security sites and activeSites for the current user.
        /// </summary>
        private void getSites(string server, Tortara.Framework.WebAPI.Core.Shared.Security.UserGroupSecurityAccessCollection security)
        {
            const string CURRENT_METHOD = "getSites";
            try
            {
                // Blocks until the service returns. AllHomeSitesAfterSecurity is derived from this
                // list, so the order of these two lines matters.
                AllHomeSites = Task.Run(() => { return SiteCollectionServiceWrapper.GetHomeCompanySites(); }).Result;
                AllHomeSitesAfterSecurity = ApplySecurity(AllHomeSites, security);
                UserActiveSites = new SiteCollection();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw ex;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(Statics.EMPTY_STRING, CLASS_NAME, CURRENT_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(Statics.EMPTY_STRING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }
        #endregion

        #region ApplySecurity
        /// <summary>
        /// applies security settings to site security
        /// </summary>
        /// <param name="AllHomeSites"></param>
        /// <returns></returns>
        private SiteCollection ApplySecurity(SiteCollection AllHomeSites, Tortara.Framework.WebAPI.Core.Shared.Security.UserGroupSecurityAccessCollection security)
        {
            const string CURRENT_METHOD = "ApplySecurity";
            try
            {
                SiteCollection siteColl = new SiteCollection();
                // The parameter AllHomeSites shadows the property of the same name. The passed
                // collection is filtered, and its order is kept.
                foreach (Site site in AllHomeSites)
                {
                    // A site is kept when the security collection grants access to the Sites
                    // object type for that site's ID. A null security collection throws here once
                    // the list holds any site.
                    if (security.HasAccessPermission((short)ApplicationObjectTypes.Sites, site.ID))
                    {
                        siteColl.Add(site);
                    }
                }

                return siteColl;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw ex;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(Statics.EMPTY_STRING, CLASS_NAME, CURRENT_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(Statics.EMPTY_STRING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }
        #endregion

        #endregion

        #region public methods


        #region FillBoundCombo
        /// <summary>
        /// list by user default site.. if site has no active session list the first site on the list.
        /// </summary>
        public void FillBoundCombo(NStandardCombo combo, int userDefaultSite, SiteCollection bindingCollection)
        {
            const string CURRENT_METHOD = "FillBoundCombo";
            try
            {
                // The combo shows each Site's Name and uses its ID as the selected value.
                combo.DisplayMember = "Name";
                combo.ValueMember = "ID";
                combo.DataSource = bindingCollection;

                // A single bound site is selected outright. Otherwise the active list decides:
                // with default 5 and active IDs {3, 5}, 5 is selected, and with default 9, 3 is
                // selected. With no active sites, the selection is left as the binding sets it.
                if (bindingCollection.Count == 1)
                {
                    combo.SelectedIndex = 0;
                }
                else if (UserActiveSites.Count > 0)
                {
                    bool bFound = false;
                    foreach (Site site in UserActiveSites)
                    {
                        if (site.ID == userDefaultSite)
                        {
                            bFound = true;
                            break;
                        }
                    }

                    if (bFound)
                    {
                        combo.SelectedValue = userDefaultSite;
                    }
                    else
                    {
                        // Falls back to the first active site, not to the first bound site.
                        combo.SelectedValue = UserActiveSites[0].ID;
                    }
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw ex;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(Statics.EMPTY_STRING, CLASS_NAME, CURRENT_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(Statics.EMPTY_STRING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }
        #endregion

        #region GetHomeSite
        /// <summary>
        /// Searches AllHomeSites, not the security-filtered list, so the result does not depend on
        /// the user's site access.
        /// </summary>
        public Site GetHomeSite()
        {
            const string CURRENT_METHOD = "GetHomeSite";
            try
            {
                // First throws when no home site has HomeClinic set, and that is wrapped as a
                // TortaraException; with several home clinics the first in list order wins.
                return AllHomeSites.Where(s => s.HomeClinic).First();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw ex;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(Statics.EMPTY_STRING, CLASS_NAME, CURRENT_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(Statics.EMPTY_STRING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }
        #endregion
        #endregion
        #endregion
    }
}

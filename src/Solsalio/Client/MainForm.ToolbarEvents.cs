/*
 * Handles the main window's toolbar, menu and patient-search events, mostly by calling a public or
 * helper method inside the same three catch blocks. Most handlers show the error through
 * Error.Show so it does not escape the event. The helpers, and a few handlers, instead push their
 * call name or wrap the error in a TortaraException and rethrow it. The search combo's selection,
 * leave and key handlers share the bisLoading flag, so a second patient load cannot start while
 * one is running. Site selection, locking, favorites and refresh all act on the open documents of
 * dwManager, and favorites are saved through remote stored-procedure calls that then reload
 * appObject.FavoriteMenuCollection.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using Microsoft.Data.SqlClient;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.SmartUI;
using Xceed.SmartUI.Collections;
using Xceed.SmartUI.Controls.ButtonBar;
using Xceed.SmartUI.Controls.SuperControlBar;
using Xceed.SmartUI.Win32;
using Xceed.SmartUI.Controls.StatusBar;
using Xceed.SmartUI.Paint;
using Xceed.SmartUI.Menuing;
using Xceed.SmartUI.Controls.ShortcutsUI;
using ActiproSoftware.DockableWindow;
using Microsoft.AspNetCore.SignalR.Client;
using GemBox.Spreadsheet;

using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Integration;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using ExtAPI.MPM;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Authentication.Shared.Interfaces;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;

namespace Solsalio.Client
{
    public partial class MainForm : Tortara.Framework.Forms.SdiForm, IMessageFilter, IReloginProvider
    {
        #region Event Handlers

      
        /// <summary>
        /// Puts patient search into last-name mode through SetSearchOptions, and shows any error
        /// here instead of letting it reach the menu.
        /// </summary>
        private void mnuSearchByLastName_Click(object sender, EventArgs e)
        {
            string CALL_NAME = "mnuSearchByLastName_Click()";
            try
            {
                SetSearchOptions(SearchOptions.enuLastName, false);
            }
            catch (TortaraException ex)
            {
                // A TortaraException already carries its own message, so only this method's name
                // is added to its call stack. The SQL and general catches below wrap the error
                // first, so Error.Show always receives a TortaraException.
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
        }

        /// <summary>
        /// Reloads patient information when an item is picked in the search combo. bisLoading is
        /// checked and set before loading, so any SelectedIndexChanged, Leave or KeyUp event raised
        /// while LoadPatientInfo runs returns at once instead of starting a nested load.
        /// </summary>
        private void cboPatientSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            string CALL_NAME = "cboPatientSearch_SelectedIndexChanged()";
            try
            {
                if (!this.bisLoading)
                {
                    this.bisLoading = true;
                    try
                    {
                        // This handler sets bPatientSearchLoad to true and never clears it. Every
                        // patient load started from the search controls in this file sets it the
                        // same way.
                        this.bPatientSearchLoad = true;
                        this.LoadPatientInfo(false);
                    }
                    finally
                    {
                        // The flag is cleared even if LoadPatientInfo throws, so later selection,
                        // leave and key events are still handled.
                        this.bisLoading = false;
                    }
                }
                
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
        }

        /// <summary>
        /// Runs the same guarded load as a selection change when focus leaves the combo. If a load
        /// already holds bisLoading, this handler does nothing.
        /// </summary>
        private void cboPatientSearch_Leave(object sender, EventArgs e)
        {
            string CALL_NAME = "cboPatientSearch_Leave()";
            try
            {
                if (!this.bisLoading)
                {
                    this.bisLoading = true;
                    try
                    {
                        this.bPatientSearchLoad = true;
                        this.LoadPatientInfo(false);
                    }
                    finally
                    {
                        this.bisLoading = false;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
        }

        /// <summary>
        /// Lets the user pick sites again, then rebuilds the patient search list and raises the
        /// inventory change. When SetSites returns false because a document is being edited,
        /// nothing is reloaded. SetSites also returns true when its dialog is cancelled, so the
        /// list is then rebuilt for the unchanged sites.
        /// </summary>
        private void toolRefreshList_Click(object sender, EventArgs e)
        {
            string CALL_NAME = "toolRefreshList_Click()";
            try
            {
                if (SetSites(false))
                {
                    LoadPatientSearchCombo(false, true, false);
                    OnInventoryChanged();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
        }

        /// <summary>
        /// This method calls the method in the AppObject that reloads the Sites.
        /// </summary>
        public bool SetSites(bool isLogin)
        {
            string CALL_NAME = "";

            try
            {


                // Returns false only when more than one home site is allowed and an open document
                // is locked; every other path returns true. With one allowed site, no dialog is
                // shown and that site becomes both the active and the current site.
                pnlCurrentSite.ForeColor = Color.Blue;
                if ((appObject.SiteList.AllHomeSitesAfterSecurity).Count > 1)
                {
                    bool bIsDocLocked = false;

                    // Each document's child is cast to SdiChildDoc, so a child of another type
                    // throws here and comes back as a TortaraException. The loop does not stop at
                    // the first locked document, but one locked document is enough to block the
                    // refresh.
                    foreach (ContentDocument cd in dwManager.Documents)
                    {
                        if (((SdiChildDoc)cd.Child).IsLocked)
                        {
                            bIsDocLocked = true;
                        }
                    }

                    if (bIsDocLocked)
                    {
                        MessageBox.Show("You have forms currently in edit mode. You must complete or cancel these changed before refreshing the patient list.", "Currently editing a form");
                        return false;
                    }
                    else
                    {
                        SiteSelection ss;
                        // At login the dialog starts from appObject.UserDefaultSiteID; on a later
                        // refresh it starts from the sites already active. The current location is
                        // passed in both cases.
                        if (isLogin)
                        {
                            ss = new SiteSelection(appObject.SiteList.AllHomeSitesAfterSecurity, appObject.UserDefaultSiteID, appObject.SiteList.UserActiveSites.CurrentLocation);
                        }
                        else
                        {
                            ss = new SiteSelection(appObject.SiteList.AllHomeSitesAfterSecurity, appObject.SiteList.UserActiveSites, appObject.SiteList.UserActiveSites.CurrentLocation);
                        }
                        
                        ss.ShowDialog();
                        
                        // UserActiveSites is replaced only on OK. On cancel the previous active
                        // sites stay, and the label below is still recomputed from them.
                        // ss.ActiveSites is read before the dialog is disposed.
                        if (ss.DialogResult == DialogResult.OK)
                        {
                            appObject.SiteList.UserActiveSites = ss.ActiveSites;
                        }
                        
                        ss.Dispose();

                        // 'All Sites' compares against AllHomeSites, not the list after security.
                        // Example: with 5 home sites and 3 allowed after security, picking all 3
                        // gives 5 != 3, so the label reads 'Multi-Site'. One picked site shows its
                        // Abbreviation, and an empty selection shows 'No Site Selected'.
                        if ((appObject.SiteList.AllHomeSites).Count == (appObject.SiteList.UserActiveSites).Count && (appObject.SiteList.UserActiveSites).Count > 1)
                        {
                            
                            pnlCurrentSite.Text = "All Sites";
                        }
                        else if ((appObject.SiteList.UserActiveSites).Count > 1)
                        {
                            pnlCurrentSite.Text = "Multi-Site";
                        }
                        else if ((appObject.SiteList.UserActiveSites).Count == 1)
                        {
                            pnlCurrentSite.Text = (appObject.SiteList.UserActiveSites)[0].Abbreviation;
                        }
                        else
                        {
                            pnlCurrentSite.Text = "No Site Selected";
                        }

                        return true;
                    }
                }
                else
                {
                    // Reached when at most one site is left after security. That list becomes the
                    // active sites without any dialog, and the label shows the site's full Name
                    // rather than the Abbreviation used when a single site is picked in the
                    // dialog.
                    appObject.SiteList.UserActiveSites = appObject.SiteList.AllHomeSitesAfterSecurity;
                    // Indexing [0] comes before the Count check below, so when no site is left
                    // after security this line throws, and the caller gets a TortaraException
                    // instead of an empty label.
                    appObject.SiteList.UserActiveSites.CurrentLocation = (appObject.SiteList.AllHomeSitesAfterSecurity)[0];
                    if ((appObject.SiteList.UserActiveSites).Count > 0)
                    {
                        pnlCurrentSite.Text = (appObject.SiteList.UserActiveSites)[0].Name;
                    }

                    return true;
                }
            }
            catch (TortaraException ex)
            {
                // SetSites rethrows instead of showing the error, so each caller decides how to
                // report it; toolRefreshList_Click shows it.
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
        }

        /// <summary>
        /// Opens the patient search dialog. Display returns the chosen patient ID, which is used
        /// only when ButtonPressed is OK, so a cancelled search loads nothing.
        /// </summary>
        private void toolPatientSearch_Click(object sender, EventArgs e)
        {
            string CALL_NAME = "toolPatientSearch_Click()";
            try
            {
                int SelectedPatientID = 0;

                PatientSearch frm = new PatientSearch(this);
                SelectedPatientID = frm.Display();
                
                if (frm.ButtonPressed == DialogResult.OK)
                {
                    this.bPatientSearchLoad = true;
                    this.DisplayLoadedPatient(SelectedPatientID);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
        }

        private void toolSearchBy_Click(object sender, EventArgs e)
        {
            string CALL_NAME = "toolSearchBy_Click()";
            try
            {
                // Toggles between patient-ID and last-name search. Any other value of
                // currentSearchOption matches no case and leaves the mode unchanged.
                switch (currentSearchOption)
                {
                    case SearchOptions.enuPatientID:
                        SetSearchOptions(SearchOptions.enuLastName, false);
                        break;
                    case SearchOptions.enuLastName:
                        SetSearchOptions(SearchOptions.enuPatientID, false);
                        break;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
        }

        public void mnuExit_Click(object sender, System.EventArgs e)
        {
            string CALL_NAME = "mnuExit_Click()";
            
            try
            {
                // oMPM may be null, and then only Close runs. Logout runs before Close, so if
                // Logout throws, the error is shown and Close is not reached.
                if (oMPM != null)
                {
                    oMPM.Logout();
                }

                this.Close();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
        }

        private void cboPatientSearch_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            string CALL_NAME = "cboPatientSearch_KeyUp()";
            try
            {
                // Reacts only when the combo text is empty after a key is released, for example
                // after the last character is deleted. Non-empty text is handled by the selection
                // and leave handlers.
                if (!bisLoading && cboPatientSearch.Text.Length == 0)
                {
                    bisLoading = true;
                    try
                    {
                        bPatientSearchLoad = true;
                        LoadPatientInfo(false);
                        // If Backspace emptied the box and the load leaves CurrentPatientID at 0,
                        // focus goes back to the combo. Other keys, or a load that sets a patient,
                        // leave focus where it is.
                        if (e.KeyValue == (int)Keys.Back && CurrentPatientID == 0)
                        {
                            cboPatientSearch.Focus();
                        }
                    }
                    finally
                    {
                        bisLoading = false;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
        }

        public void toolmnuLockUnlockScreen_Click(System.Object sender, System.EventArgs e)
        {
            string CALL_NAME = "toolmnuLockUnlockScreen_Click()";
            try
            {
                // Lock_Click rethrows its errors, so this menu handler is where they are shown.
                Lock_Click();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
        }

        public void Lock_Click()
        {
            string CALL_NAME = "Lock_Click()";
            try
            {
                // Toggles the active document between locked and unlocked. With no active
                // document, nothing happens. The child is cast to SdiChildDoc, so any other child
                // type throws and comes back as a TortaraException.
                SdiChildDoc frm = null;
                if (this.dwManager.ActiveDocument != null)
                {
                    frm = (SdiChildDoc)this.dwManager.ActiveDocument.Child;
                }

                if (frm != null)
                {
                    if (!frm.IsLocked)
                    {
                        // Locking raises the base form's user-lock event with the current display
                        // and patient IDs, then disables the patient combo so no other patient can
                        // be chosen while the document is locked.
                        LockDocEventArgs e = new LockDocEventArgs(this.CurrentDisplayID, this.CurrentPatientID);
                        base.OnUserLockDoc(this, e);
                        this.cboPatientSearch.Enabled = false;
                    }
                    else
                    {
                        // Unlocking passes the part of the document title before the first '-'.
                        // For example, the title 'Form1-123' gives 'Form1', and a title with no
                        // '-' is passed whole. The combo is enabled again only after the unlock
                        // event has been raised.
                        UnlockDocEventArgs e2 = new UnlockDocEventArgs(this.dwManager.ActiveDocument.Text.Split('-')[0]);
                        base.OnUnlockDoc(this, e2);
                        this.cboPatientSearch.Enabled = true;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
        }

        private void toolFavorites_Click(System.Object sender, System.EventArgs e)
        {
            string CALL_NAME = "toolFavorites_Click";
            try
            {
                // Favorites_Click rethrows, so errors from adding a favorite are shown here.
                Favorites_Click();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
        }


        public void Favorites_Click()
        {
            string CALL_NAME = "Favorites_Click()";
            DataSet ds = new DataSet();
            try
            {
                // Does nothing when activeDoc is null. Otherwise the favorite is saved for the
                // current user, and the whole favorites collection is reloaded from the server.
                if (activeDoc != null)
                {
                    ArrayList arrayParameters = new ArrayList();
                    SdiChildDoc frm = null;
                    // Only child types whose full name starts with "Solsalio" are treated as
                    // SdiChildDoc and supply SecurityObjectID. Any other child must carry a Tag of
                    // at least four ';'-separated parts, with the menu ID in the fourth part
                    // (index 3).
                    if (this.dwManager.ActiveDocument.Child.GetType().ToString().IndexOf("Solsalio") == 0)
                    {
                        frm = (SdiChildDoc)this.dwManager.ActiveDocument.Child;
                    }
                    if (frm != null)
                    {
                        arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@menu_id", SqlDbType.Int, 10, ParameterDirection.Input, Convert.ToInt32(frm.SecurityObjectID)));
                    }
                    else
                    {
                        // Example: the Tag 'a;b;c;42' splits into four parts and gives menu ID 42.
                        // A non-numeric fourth part makes Convert.ToInt32 throw a FormatException,
                        // and a null Tag throws on ToString; both come back wrapped in a
                        // TortaraException.
                        string[] arrFavoriteMenu = this.dwManager.ActiveDocument.Child.Tag.ToString().Split(';');
                        arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@menu_id", SqlDbType.Int, 10, ParameterDirection.Input, Convert.ToInt32(arrFavoriteMenu[3])));
                    }
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 10, ParameterDirection.Input, Convert.ToInt32(appObject.UserID)));
                    // Task.Run(...).Result blocks the UI thread until the insert call finishes. A
                    // failure inside arrives as an AggregateException and is wrapped by the
                    // general catch below.
                    DataSet dataSet = Task.Run(() =>
                    {
                        return RemoteDataAccessServiceWrapper.GetData("common_favorite_menu_insert_p", false, arrayParameters);
                    }).Result;
                    (appObject).FavoriteMenuCollection.Clear();
                    // The parameter list captured by the first lambda is cleared and reused only
                    // after .Result has returned, so the insert has already used its two
                    // parameters. The favorites collection is emptied just before this, and it
                    // stays empty if the reload below fails.
                    arrayParameters.Clear();
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 10, ParameterDirection.Input, appObject.UserID));

                    DataSet dataSet2 = Task.Run(() =>
                    {
                        return RemoteDataAccessServiceWrapper.GetData("common_favorite_menu_access_p", false, arrayParameters);
                    }).Result;

                    // GetMenuItemCollection builds a new collection from the access procedure's
                    // result. That collection replaces the cleared one, and the favorites window
                    // is redrawn from it.
                    appObject.FavoriteMenuCollection = appObject.FavoriteMenuCollection.GetMenuItemCollection(dataSet2);
                    favoritesWindowControl.RefreshFavorites(appObject.FavoriteMenuCollection);

                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
        }
        private void toolRemoveFavorites_Click(System.Object sender, System.EventArgs e)
        {
            string CALL_NAME = "toolRemoveFavorites_Click";
            DataSet ds = new DataSet();
            try
            {
                // RemoveFavorites_Click rethrows, so errors from removing a favorite are shown
                // here.
                RemoveFavorites_Click();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
        }

        public void RemoveFavorites_Click()
        {
            string CALL_NAME = "RemoveFavorites_Click()";
            try
            {
                DataSet ds = new DataSet();
                // Mirrors Favorites_Click step for step, calling the remove procedure instead of
                // the insert. The menu ID comes from SecurityObjectID or from the fourth Tag part
                // in the same way, and the favorites list is reloaded and redrawn afterwards.
                if (activeDoc != null)
                {
                    ArrayList arrayParameters = new ArrayList();
                    SdiChildDoc frm = null;
                    if (this.dwManager.ActiveDocument.Child.GetType().ToString().IndexOf("Solsalio") == 0)
                    {
                        frm = (SdiChildDoc)this.dwManager.ActiveDocument.Child;
                    }
                    if (frm != null)
                    {
                        arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@menu_id", SqlDbType.Int, 10, ParameterDirection.Input, Convert.ToInt32(frm.SecurityObjectID)));
                    }
                    else
                    {
                        string[] arrFavoriteMenu = this.dwManager.ActiveDocument.Child.Tag.ToString().Split(';');
                        arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@menu_id", SqlDbType.Int, 10, ParameterDirection.Input, Convert.ToInt32(arrFavoriteMenu[3])));
                    }
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 10, ParameterDirection.Input, Convert.ToInt32(appObject.UserID)));
                    DataSet dataSet = Task.Run(() =>
                    {
                        return RemoteDataAccessServiceWrapper.GetData("common_favorite_menu_remove_p", false, arrayParameters);
                    }).Result;
                    (appObject).FavoriteMenuCollection.Clear();
                    // As in Favorites_Click, the list is reused only after the blocking remove
                    // call has returned.
                    arrayParameters.Clear();
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 10, ParameterDirection.Input, appObject.UserID));

                    DataSet dataSet2 = Task.Run(() =>
                    {
                        return RemoteDataAccessServiceWrapper.GetData("common_favorite_menu_access_p", false, arrayParameters);
                    }).Result;

                    appObject.FavoriteMenuCollection = appObject.FavoriteMenuCollection.GetMenuItemCollection(dataSet2);
                    favoritesWindowControl.RefreshFavorites(appObject.FavoriteMenuCollection);

                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
        }

        private void MainForm_Resize(object sender, System.EventArgs e)
        {
            string CALL_NAME = "MainForm_Resize";
            try
            {
                // Clears the search text on resize when no patient is loaded (CurrentPatientID is
                // 0) and the window is not minimized, such as when it is restored. The text of a
                // loaded patient is kept.
                if (this.WindowState != FormWindowState.Minimized && CurrentPatientID == 0)
                {
                    cboPatientSearch.Text = "";
                }
                // When the messaging window exists, it is repainted on every resize, minimize
                // included.
                if (messagingWindow != null)
                {
                    messagingWindow.ForcePaint();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
        }

        private void toolRefresh_Click(System.Object sender, System.EventArgs e)
        {
            string CALL_NAME = "toolRefresh_Click";
            try
            {
                // Refresh_Click rethrows, so errors from refreshing are shown here.
                Refresh_Click();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
        }
        public void Refresh_Click()
        {
            string CALL_NAME = "Refresh_Click()";
            try
            {
                SdiChildDoc frm = null;
                ISolsalioForm mfForm = null;

                // With no active document, nothing is refreshed. A non-Solsalio child is refreshed
                // directly through frm, while a Solsalio child goes through the aware flags below.
                if (this.dwManager.ActiveDocument != null)
                {
                    frm = (SdiChildDoc)this.dwManager.ActiveDocument.Child;
                    // A Solsalio form is refreshed through its aware flags below, and any other
                    // child is refreshed directly. The cast on the line above still requires every
                    // child to be an SdiChildDoc.
                    if (this.dwManager.ActiveDocument.Child.GetType().ToString().IndexOf("Solsalio") == 0)
                    {
                        mfForm = (ISolsalioForm)this.dwManager.ActiveDocument.Child;
                    }
                    else
                    {
                        frm.RefreshScreen();
                    }


                    // Only the first flag that is set is used, checked in the order patient,
                    // inventory, dose info, payment info. For example, a form that is both
                    // patient- and inventory-aware raises only OnPatientChanged. The change notice
                    // goes out before activeDoc.RefreshScreen, and a Solsalio form with none of
                    // the four flags is not refreshed.
                    if (mfForm != null)
                    {
                        if (mfForm.IsPatientAware)
                        {
                            this.OnPatientChanged();
                            this.activeDoc.RefreshScreen();
                        }
                        else if (mfForm.IsInventoryAware)
                        {
                            this.OnInventoryChanged();
                            this.activeDoc.RefreshScreen();
                        }
                        else if (mfForm.IsDoseInfoAware)
                        {
                            this.OnDoseInfoChanged();
                            this.activeDoc.RefreshScreen();
                        }
                        else if (mfForm.IsPaymentInfoAware)
                        {
                            this.OnPaymentInfoChanged();
                            this.activeDoc.RefreshScreen();
                        }
                    }
                }
            
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
        }


        private void toolSpellCheck_Click(System.Object sender, System.EventArgs e)
        {
            string CALL_NAME = "toolSpellCheck_Click";
            try
            {
                SpellCheck_Click();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, CALL_NAME, ex);
                Tortara.Framework.Common.Error.Show(nex);
            }
        }

        public void SpellCheck_Click()
        {
            string CALL_NAME = "SpellCheck_Click()";
            try
            {
                // Spell checking is handed to the active document; with none open, it does
                // nothing.
                if (activeDoc != null)
                {
                    activeDoc.SpellCheck();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
        }

        private void PatientField_Click()
        {
            string CALL_NAME = "PatientField_Click()";
            try
            {
                // Moves keyboard focus to the patient search combo. Any error is rethrown to
                // mnuPatientField_Click.
                this.cboPatientSearch.Focus();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
        }

        private void mnuPatientField_Click(System.Object sender, System.EventArgs e)
        {
            string CALL_NAME = "mnuPatientField_Click()";
            try
            {
                // Unlike most handlers here, this one rethrows instead of showing the error, so a
                // failure goes back to whatever raised the menu event.
                PatientField_Click();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
        }

        private void MainForm_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string CALL_NAME = "MainForm_FormClosing()";
            try
            {
                // iFormClosingLoop alternates between 0 and 1 on each call. The first closing pass
                // closes all tabs and sets it to 1; the next pass resets it to 0 without closing
                // tabs, so CloseAllTabs runs on every other pass. e.Cancel is never set here.
                if (iFormClosingLoop == 0)
                {
                    CloseAllTabs();
                    iFormClosingLoop = 1;
                }
                else
                {
                    iFormClosingLoop = 0;
                }
                // The notification timer is stopped on every pass, whichever branch above ran.
                _notificationTimer.Stop();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, ex);
            }
        }

        #endregion Event Handlers
   }
}

/*
 * Keeps the main window's patient search combo, current-patient state and open child documents in
 * step with patient data fetched from the server. GetPatientData pulls the patient list into
 * dsPatients and two read-only views. LoadPatientSearchCombo binds the active view to the combo.
 * LoadPatientInfo resolves the combo text to a patient, first by an exact Find in that view and
 * then by a server lookup through GetPatientID and CheckPatientState. The shared bisLoading flag
 * tells LoadPatientInfo whether to reload the list first, so callers such as SetPatient and
 * ClearPatient set it before calling in. Server calls block on Task.Run(...).Result, and every
 * method maps failures into TortaraException, either rethrown or, in event handlers, shown to the
 * user.
 */
using ActiproSoftware.DockableWindow;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Authentication.Shared.Interfaces;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.OpenBottles;
using Tortara.Framework.WebAPI.Inventory.Shared;
using System;
using System.Collections;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Solsalio.Client
{
    public partial class MainForm : SdiForm, IMessageFilter, IReloginProvider
    {
        #region General UI
        ///////////////////////////////////////////////////////
        // General Methods
        ///////////////////////////////////////////////////////

        public void LoadPatientSearchCombo(bool bRetainDisplay, bool bLoadAllPatients, bool bLogin)
        {
            // Refreshes the patient list from the server and rebinds it to the search combo. With
            // bRetainDisplay the typed text survives the rebind; without it the patient label is
            // blanked and CurrentPatientID is set to 0. bLoadAllPatients and bLogin go straight to
            // GetPatientData.
            string current_method = "LoadPatientSearchCombo()";
            try
            {
                string display_text = "";
                // The text is captured before the rebind because replacing DataSource and clearing
                // SelectedItem below can change what the combo shows.
                if (bRetainDisplay)
                {
                    display_text = cboPatientSearch.Text;
                }
                // GetPatientData replaces dvActivePatients with a new view, so the combo has to be
                // bound to that new object below rather than kept on the old one.
                GetPatientData(bLoadAllPatients, bLogin);

                // Any existing data bindings on the combo are dropped before its DataSource is
                // replaced.
                this.cboPatientSearch.ComboBox.DataBindings.Clear();
                // Sorting on the same column that is displayed orders the list the way the user
                // reads it. For any other search option, neither the sort, the display member nor
                // bisLoading is changed here.
                if (currentSearchOption == SearchOptions.enuLastName)
                {
                    bisLoading = true;
                    dvActivePatients.Sort = "patient_search_name";
                    cboPatientSearch.ComboBox.DisplayMember = "patient_search_name";
                }
                else if (currentSearchOption == SearchOptions.enuPatientID)
                {
                    bisLoading = true;
                    dvActivePatients.Sort = "patient_search_display_id";
                    cboPatientSearch.ComboBox.DisplayMember = "patient_search_display_id";
                }


                // Binding to dvActivePatients lists only active, undeleted patients. ValueMember
                // patient_id lets callers pick a patient by id through SelectedValue.
                this.cboPatientSearch.ComboBox.DataSource = dvActivePatients;
                this.cboPatientSearch.ComboBox.ValueMember = "patient_id";

                // Binding a DataSource normally selects the first row; clearing it keeps that row
                // from becoming the selected patient.
                this.cboPatientSearch.ComboBox.SelectedItem = null;
                if (bRetainDisplay)
                {
                    cboPatientSearch.Text = display_text;
                }
                else
                {
                    lblPatientDisplay.Text = "";
                    CurrentPatientID = 0;
                }
                // Cleared on every successful path, including when the search option matched
                // neither branch above.
                bisLoading = false;
            }
            catch (TortaraException NHex)
            {
                // Framework exceptions get this method pushed onto their call stack and are
                // rethrown. SQL and other exceptions are wrapped below with the class and method
                // name, so callers only ever receive TortaraException.
                NHex.CallStack.Push(CLASS_NAME, current_method);
                throw NHex;
            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, current_method, SQLex);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, current_method, e);
            }
        }


        /// <summary>
        /// Loads the patient list for the user's active sites into dsPatients and builds two
        /// read-only views over it: dvActivePatients, filtered to active and undeleted rows, and
        /// dvAllPatients, unfiltered. It also advances lastRefreshDateTime from the first query's
        /// result. bLogin is not read here.
        /// </summary>
        public void GetPatientData(bool bLoadAllPatients, bool bLogin)
        {
            string sitelist;
            ArrayList sites = new ArrayList();

            string current_method = "GetPatientData()";
            try
            {
                // Both queries below are limited to this delimited list of the user's active
                // sites.
                sitelist = Solsalio.Common.Common.GetDelimetedCurrentSites(appObject.SiteList.UserActiveSites);

                DataSet dsLastPatientRefresh = new DataSet();

                // This first call differs from the list query below in its second argument (true)
                // and in its date argument. A partial load passes the stored lastRefreshDateTime,
                // and bLoadAllPatients passes null. Only its last_retrieved_date column is used,
                // at the end of the method.
                if (!bLoadAllPatients)
                {
                    // Task.Run(...).Result blocks this thread until the server answers. An
                    // exception thrown inside the task arrives wrapped in an AggregateException,
                    // so it reaches the general catch below rather than the TortaraException one.
                    dsLastPatientRefresh = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("patient_retrieve_list_p",
                        true,
                        null,
                        System.DBNull.Value,
                        lastRefreshDateTime,
                        0,
                        sitelist
                        )).Result;
                }
                else
                {
                    dsLastPatientRefresh = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("patient_retrieve_list_p",
                        true,
                        null,
                        System.DBNull.Value,
                        null,
                        0,
                        sitelist
                        )).Result;
                }

                // The old DataSet is cleared before the new one replaces it. The marker is then
                // set to 1 Jan 1900, so the list query below always sends that fixed date,
                // whichever load mode was asked for, because the lambda reads the field when it
                // runs.
                dsPatients.Reset();
                lastRefreshDateTime = new DateTime(1900, 1, 1);

                dsPatients = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("patient_retrieve_list_p",
                        false,
                        null,
                        System.DBNull.Value,
                        lastRefreshDateTime,
                        0,
                        sitelist
                        )).Result;


                // Renamed so both views can address the table as Patients.
                dsPatients.Tables[0].TableName = "Patients";

                dvActivePatients = new DataView(dsPatients.Tables["Patients"]);
                // DataView filter syntax: rows need active equal to 1 and deleted false. Rows
                // failing either test are hidden from the combo and from the Find in
                // LoadPatientInfo.
                dvActivePatients.RowFilter = "active = 1 and deleted=false";
                dvActivePatients.AllowEdit = false;
                dvActivePatients.AllowDelete = false;
                dvActivePatients.AllowNew = false;

                // Unfiltered view over the same table, so it still contains inactive and deleted
                // rows.
                dvAllPatients = new DataView(dsPatients.Tables["Patients"]);
                dvAllPatients.AllowEdit = false;
                dvAllPatients.AllowDelete = false;
                dvAllPatients.AllowNew = false;

                // The refresh marker moves forward only when the first query returned a row. With
                // no rows it stays at 1 Jan 1900, and the next partial load sends that date.
                if (dsLastPatientRefresh.Tables[0].Rows.Count > 0)
                {
                    lastRefreshDateTime = (DateTime)dsLastPatientRefresh.Tables[0].Rows[0]["last_retrieved_date"];
                }

            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_method);
                throw NHex;
            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, current_method, SQLex);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, current_method, e);
            }
        }

        /// <summary>
        /// Empties the search combo and runs LoadPatientInfo with bisLoading set, so the patient
        /// list is not reloaded while clearing.
        /// </summary>
        public void ClearPatient()
        {
            string current_method = "ClearPatient()";
            try
            {
                // bisLoading makes LoadPatientInfo skip its list reload; bPatientSearchLoad is set
                // the same way as in SetPatient.
                bisLoading = true;
                bPatientSearchLoad = true;

                this.cboPatientSearch.ComboBox.SelectedIndex = -1;

                this.cboPatientSearch.ComboBox.SelectedIndex = -1;
                // With empty text, if Find locates no row, LoadPatientInfo takes its empty-text
                // branch. That branch zeroes CurrentPatientID, clears the name and display id, and
                // shows the NoPhoto image.
                cboPatientSearch.Text = "";

                LoadPatientInfo(false);

                bisLoading = false;
            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_method);
                throw NHex;
            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, current_method, SQLex);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, current_method, e);
            }
            finally
            {
                // Reset in finally so an exception cannot leave bisLoading set, which would stop
                // later LoadPatientInfo calls from reloading the list.
                bisLoading = false;
            }
        }
        /// <summary>
        /// Raises the change notifications in a fixed order: patient, dose info, inventory, then
        /// payment info. An exception from one stops the ones after it.
        /// </summary>
        public void FireUserEvents()
        {
            string current_method = "FireUserEvents()";
            try
            {
                OnPatientChanged();
                OnDoseInfoChanged();
                OnInventoryChanged();
                OnPaymentInfoChanged();
            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_method);
                throw NHex;
            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, current_method, SQLex);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, current_method, e);
            }
        }
        /// <summary>
        /// Selects a patient by id. Zero goes through ClearPatient; any other id is selected by
        /// value in the combo and resolved through LoadPatientInfo without reloading the list.
        /// </summary>
        public void SetPatient(int patientID)
        {
            string current_method = "SetPatient()";

            try
            {
                int patient_id = CurrentPatientID;
                if (patientID == 0)
                {
                    ClearPatient();
                }
                else
                {
                    bisLoading = true;
                    bPatientSearchLoad = true;
                    // Selecting by value puts that row's display text into the combo, and
                    // LoadPatientInfo then looks that text up.
                    cboPatientSearch.ComboBox.SelectedValue = patientID;
                    LoadPatientInfo(false);
                    bisLoading = false;
                }
            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_method);
                throw NHex;
            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, current_method, SQLex);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, current_method, e);
            }
            finally
            {
                // As in ClearPatient, the flag is cleared even when LoadPatientInfo throws.
                bisLoading = false;
            }
        }

        /// <summary>
        /// Follows the same steps as SetPatient. Zero clears the patient; any other id is selected
        /// by value and loaded without a list reload.
        /// </summary>
        public void SetPatientForBiometrics(int patientID)
        {
            string current_method = "SetPatient()";

            try
            {
                int patient_id = CurrentPatientID;
                if (patientID == 0)
                {
                    ClearPatient();
                }
                else
                {
                    bisLoading = true;
                    bPatientSearchLoad = true;
                    cboPatientSearch.ComboBox.SelectedValue = patientID;


                    int cbosearchindex = cboPatientSearch.SelectedIndex;


                    LoadPatientInfo(false);


                    bisLoading = false;
                }
            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_method);
                throw NHex;
            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, current_method, SQLex);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, current_method, e);
            }
            finally
            {
                bisLoading = false;
            }
        }

        /// <summary>
        /// Opens the current patient's photo and display name in an ImageZoom window. As an event
        /// handler it shows errors to the user instead of throwing them.
        /// </summary>
        private void navPicPhoto_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            string current_method = "navPicPhoto_MouseDoubleClick";

            try
            {
                ImageZoom form = new ImageZoom();

                form.Display(this.CurrentPatientPhoto, this.CurrentPatientDisplayName);
            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_method);
                Tortara.Framework.Common.Error.Show(NHex);
            }
            catch (SqlException SQLex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, current_method, SQLex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, current_method, ex));
            }
        }

        /// <summary>
        /// Opens the configured OEM web site as a document, passing the current patient id as text.
        /// An empty site setting does nothing.
        /// </summary>
        private void favOEMImage_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            string current_method = "favPicPhoto_MouseDoubleClick";
            try
            {
                string site = Tortara.Framework.Common.Forms.ClientSettings.OEMWebSite;
                if (site.Length > 0)
                {
                    // ShowDoc's result becomes activeDoc. LoadPatientInfo later passes its
                    // SecurityObjectID to the patient-access audit.
                    activeDoc = ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", "Web Site", this.CurrentPatientID.ToString(), "0", false, new object[] { site, Tortara.Framework.Forms.GenericWebView2Host.urlType.registeredAppUri });
                }

            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_method);
                Tortara.Framework.Common.Error.Show(NHex);
            }
            catch (SqlException SQLex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, current_method, SQLex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, current_method, ex));
            }
        }

        /// <summary>
        /// Same zoom view as the navigation photo handler, shown for the other photo control.
        /// </summary>
        private void favPicPhoto_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            string current_method = "favPicPhoto_MouseDoubleClick";
            try
            {
                ImageZoom form = new ImageZoom();

                form.Display(this.CurrentPatientPhoto, this.CurrentPatientDisplayName);
            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_method);
                Tortara.Framework.Common.Error.Show(NHex);
            }
            catch (SqlException SQLex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, current_method, SQLex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, current_method, ex));
            }

        }

        #endregion General UI

        #region PatientRelated
        ///////////////////////////////////////////////////////
        // Patient Methods
        ///////////////////////////////////////////////////////

        private bool IsPatientActive(int patient_id)
        {
            // Asks patient_validate_p about one patient and returns the active column of the first
            // row. An empty result throws at dv[0] and is wrapped like any other failure.
            string current_meth = "IsPatientActive";

            try
            {
                DataSet ds = new DataSet();
                DataView dv = new DataView();

                ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("patient_validate_p", true, patient_id)).Result;

                dv = new DataView(ds.Tables[0]);
                return (Convert.ToBoolean(dv[0]["active"]));
            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_meth);
                throw NHex;

            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, current_meth, SQLex);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, current_meth, e);
            }
        }

        /// <summary>
        /// Shows a patient by id without searching. It clears the current patient, fills the
        /// current id, name and display id from PatientInformation, and writes the combo text for
        /// the current search option.
        /// </summary>
        public void DisplayLoadedPatient(int pPatient_id)
        {
            string current_meth = "DisplayLoadedPatient";

            try
            {
                // ClearPatient must run first because it ends in LoadPatientInfo, which resets the
                // current patient. Run afterwards, it would overwrite the values set below.
                ClearPatient();

                DataView dv = new DataView();
                dv = this.PatientInformation(pPatient_id);
                CurrentPatientID = pPatient_id;
                CurrentPatientDisplayName = dv[0]["display_name"].ToString();
                CurrentDisplayID = dv[0]["display_id"].ToString();
                // Only the two known search options write combo text. Any other option leaves the
                // text as ClearPatient left it.
                switch (this.currentSearchOption)
                {
                    case SearchOptions.enuPatientID:
                        cboPatientSearch.Text = dv[0]["patient_search_display_id"].ToString();

                        break;
                    case SearchOptions.enuLastName:
                        cboPatientSearch.Text = dv[0]["patient_search_name"].ToString();
                        break;
                }

            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_meth);
                throw NHex;

            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, current_meth, SQLex);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, current_meth, e);
            }
        }

        /// <summary>
        /// Fetches one patient's details through the JSON-serializing data call and returns a view
        /// over the first table. When the AuditPatientAccess preference is on, every call also
        /// records an access audit. That audit passes 0 as the last argument, where LoadPatientInfo
        /// passes the active document's security id.
        /// </summary>
        private DataView PatientInformation(int patient_id)
        {
            string current_meth = "IsPatientActive";

            try
            {
                DataSet ds = new DataSet();
                DataView dv = new DataView();

                ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetDataJsonSerialize("patient_info_retrieve_p", true, patient_id, null)).Result;

                if (appObject.Preferences.GetBoolPreference("AuditPatientAccess"))
                {
                    Solsalio.Common.Common.AuditPatientAccess(Server, patient_id, appObject.UserID, appObject.MachineName, 1, 0);
                }
                return new DataView(ds.Tables[0]);
            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_meth);
                throw NHex;

            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, current_meth, SQLex);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, current_meth, e);
            }
        }
        #endregion PatientRelated

        #region Wrapper Methods

        /// <summary>
        /// Refreshes the active document when NotifyFormsOfRefresh has flagged it. The active child
        /// must be an SdiChildDoc, or the cast throws and the error is shown.
        /// </summary>
        private void RefeshAlert()
        {
            string current_meth = "RefeshAlert()";

            try
            {
                // With no active document there is nothing to refresh.
                if (this.dwManager.ActiveDocument != null)
                {
                    SdiChildDoc child = (SdiChildDoc)this.dwManager.ActiveDocument.Child;

                    if (child.NeedsRefreshing)
                    { child.RefreshScreen(); }
                }
            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_meth);
                Tortara.Framework.Common.Error.Show(NHex);

            }
            catch (SqlException SQLex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, current_meth, SQLex));
            }
            catch (Exception e)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, current_meth, e));
            }
        }

        /// <summary>
        /// Notifies forms that implement ISolsalioForm to set their flag"NeedsRefreshing" to 'true'.
        /// Causing those open forms to automatically refresh when receiving focus.
        /// </summary>
        /// <param name="refreshOption"></param>
        public void NotifyFormsOfRefresh(RefreshOptions refreshOption)
        {

            string current_meth = "NotifyFormsOfRefresh()";
            try
            {
                // Only children whose Name starts with "Solsalio.Client" are touched. These must be
                // SdiChildDoc and ISolsalioForm, or the casts throw.
                foreach (DWDocumentWindow indDoc in this.dwManager.Documents)
                {
                    if (indDoc.Child.Name.StartsWith("Solsalio.Client"))
                    {
                        SdiChildDoc child = (SdiChildDoc)indDoc.Child;
                        ISolsalioForm solsalioForm = (ISolsalioForm)indDoc.Child;

                        #region "All Forms" Refresh Logic


                        // For all forms, every matching child is flagged when no new form is
                        // loading. While IsLoadingNewForm is set, the active document's child is
                        // skipped, and if there is no active document nothing is flagged. Refresh
                        // options other than the two handled here flag nothing.
                        if (refreshOption == RefreshOptions.enuAllForms)
                        {
                            /*If else further down to keep these two if isolated
                             * this will ensure predictableability*/

                            if (!IsLoadingNewForm)
                            {
                                child.NeedsRefreshing = true;
                            }
                            else if (this.dwManager.ActiveDocument != null)
                            {
                                // Equals compares against the active document's child, so only
                                // that one document is left unflagged.
                                if (!child.Equals(dwManager.ActiveDocument.Child))
                                {
                                    child.NeedsRefreshing = true;
                                }
                            }

                        }
                        else if (refreshOption == RefreshOptions.enuPatientForms)
                        {
                            // Same rule as above, applied only to forms whose IsPatientAware is
                            // true.
                            if (solsalioForm.IsPatientAware)
                            {
                                if (!IsLoadingNewForm)
                                {
                                    child.NeedsRefreshing = true;
                                }
                                else if (this.dwManager.ActiveDocument != null)
                                {
                                    if (!child.Equals(dwManager.ActiveDocument.Child))
                                    {
                                        child.NeedsRefreshing = true;
                                    }
                                }

                            }
                        }
                        #endregion
                    }
                }
            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_meth);
                throw NHex;

            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, current_meth, SQLex);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, current_meth, e);
            }

        }

        /// <summary>
        /// Resolves the combo's text to a current patient and updates CurrentPatientID, display id,
        /// name and photo. It tries an exact match in the local active list first and falls back to
        /// a server lookup. It may call itself once after reloading the list. bLogin only reaches
        /// LoadPatientSearchCombo.
        /// </summary>
        public void LoadPatientInfo(bool bLogin)
        {
            string current_method = "LoadPatientInfo()";
            // -1 means no row was found; it stays -1 when the active list is empty.
            int result = -1;

            try
            {
                // Callers that have already placed the combo set bisLoading, so the list is not
                // reloaded here. A reload would clear their selection and zero CurrentPatientID.
                if (!bisLoading)
                {
                    LoadPatientSearchCombo(false, false, bLogin);
                }

                // DataView.Find searches the Sort column, so the sort must be the column the combo
                // text was shown from. With last-name search, for example, the text is compared
                // against patient_search_name.
                if (currentSearchOption == SearchOptions.enuLastName)
                {
                    dvActivePatients.Sort = "patient_search_name";
                }
                else if (currentSearchOption == SearchOptions.enuPatientID)
                {
                    dvActivePatients.Sort = "patient_search_display_id";
                }
                /*Exact search below from search text (name or MRN,or...)*/
                if (dvActivePatients.Count > 0)
                {
                    // Find needs the whole key. Partial text returns -1 and goes to the lookup
                    // branch below.
                    result = dvActivePatients.Find(cboPatientSearch.Text);
                }

                if (result >= 0)
                {

                    // The audit is recorded before the state check, so a listed patient is audited
                    // even if CheckPatientState then returns false. Rows with an id of 0 or less
                    // are not audited.
                    if (appObject.Preferences.GetBoolPreference("AuditPatientAccess"))
                    {
                        if (Convert.ToInt32(dvActivePatients[result]["patient_id"].ToString()) > 0)
                        {
                            Solsalio.Common.Common.AuditPatientAccess(Server, Convert.ToInt32(dvActivePatients[result]["patient_id"].ToString())
                                , appObject.UserID, appObject.MachineName, 1, activeDoc != null ? activeDoc.SecurityObjectID : 0);
                        }
                    }
                    // CheckPatientState must run before LoadPhoto because it stores the patient's
                    // modified_date in CurrentPatientModifiedDate, which LoadPhoto receives. If it
                    // returns false, nothing below is set and CurrentPatientID keeps whatever it
                    // already held.
                    if (CheckPatientState(Convert.ToInt32(dvActivePatients[result]["patient_id"].ToString())))
                    {
                        CurrentPatientPhoto = CommonMethods.LoadPhoto(Convert.ToInt32(dvActivePatients[result]["patient_id"]).ToString(), ImageFormat.JPEG, ImageTypes.Customer, Server, this.CurrentPatientModifiedDate,
                         appObject.Preferences.GetPreference("ClientID"),
                         appObject.Preferences.GetPreference("InstanceID"),
                         appObject.Preferences.GetBoolPreference("OverridePhotosFolder"));

                        cboPatientSearch.ComboBox.SelectedValue = dvActivePatients[result]["patient_id"];
                        CurrentDisplayID = dvActivePatients[result]["display_id"].ToString();
                        CurrentPatientID = Convert.ToInt32(dvActivePatients[result]["patient_id"]);
                        // Resets the one-retry guard used by the lookup branch below.
                        iLoop = 0;

                    }
                }



                else
                {
                    // Empty text means no patient: the values are reset and the NoPhoto image is
                    // shown.
                    if (cboPatientSearch.Text.Length == 0)
                    {
                        CurrentPatientDisplayName = "";
                        CurrentDisplayID = "";
                        CurrentPatientID = 0;
                        CurrentPatientPhoto = Tortara.Framework.App.Resource.ResourceManagment.GetImage("NoPhoto");
                        bisLoading = false;
                    }
                    else
                    {

                        // Text that is not an exact key, for example partial or differently
                        // formatted text, goes to the server through GetPatientID. It returns 0
                        // when nothing, or nothing unambiguous, is found.
                        int patient_id = GetPatientID(cboPatientSearch.Text);

                        if (patient_id == 0)
                        {
                            CurrentPatientID = 0;
                            CurrentDisplayID = "";
                            // The display name carries the error text instead of a name; the photo
                            // is left as it was.
                            CurrentPatientDisplayName = "Patient is Invalid.";

                            bisLoading = false;
                        }

                        else if (CheckPatientState(patient_id))
                        {
                            // An active patient the local list could not find. On the first pass
                            // (iLoop 0) the list is reloaded keeping the typed text, iLoop becomes
                            // 1, and the method calls itself with bisLoading set so that pass
                            // skips another reload. If that pass misses again, it arrives here
                            // with iLoop 1 and clears the patient instead of recursing. A
                            // successful Find sets iLoop back to 0.
                            if (iLoop == 0)
                            {

                                LoadPatientSearchCombo(true, false, false);
                                iLoop = 1;
                                bisLoading = true;
                                LoadPatientInfo(false);

                            }
                            else
                            {
                                CurrentPatientID = 0;
                                CurrentPatientDisplayName = "";
                                CurrentDisplayID = "";
                                bisLoading = false;
                            }
                        }
                        else
                        {
                            // An inactive patient is shown with the patientInvalid image and with
                            // details from PatientInformation. The combo cannot select them,
                            // because the active view filters them out.
                            DataView dv = new DataView();
                            dv = this.PatientInformation(patient_id);
                            CurrentPatientID = patient_id;
                            CurrentPatientDisplayName = dv[0]["display_name"].ToString();
                            CurrentDisplayID = dv[0]["display_id"].ToString();
                            CurrentPatientPhoto = Tortara.Framework.App.Resource.ResourceManagment.GetImage("patientInvalid");
                            switch (this.currentSearchOption)
                            {
                                case SearchOptions.enuPatientID:
                                    cboPatientSearch.Text = dv[0]["patient_search_display_id"].ToString();

                                    break;
                                case SearchOptions.enuLastName:
                                    cboPatientSearch.Text = dv[0]["patient_search_name"].ToString();
                                    break;
                            }
                        }
                    }
                }

                // The active document takes the resolved patient unless it is locked, in which
                // case it keeps the patient it already had. Its child must be an SdiChildDoc.
                if (dwManager.ActiveDocument != null)
                {
                    SdiChildDoc child = (SdiChildDoc)dwManager.ActiveDocument.Child;

                    if (!child.IsLocked)
                    {
                        //Assume Previously Selected Patient of Locked Doc
                        ActivePatientID = this.CurrentPatientID;
                    }
                }

            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_method);
                throw NHex;
            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, current_method, SQLex);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, current_method, e);
            }
        }



        /// <summary>
        /// Reads patient_state_retrieve_p for one id and returns its active flag. As a side effect
        /// it stores modified_date in CurrentPatientModifiedDate. A result with no tables returns
        /// false; a table with no rows throws at Rows[0] and is wrapped.
        /// </summary>
        public bool CheckPatientState(int patientID)
        {
            string current_meth = "CheckPatientState()";

            try
            {
                //INT,VARCHAR(15),NVARCHAR(20),NVARCHAR(20
                DataSet ds = new DataSet();

                ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("patient_state_retrieve_p", true, patientID, "", "", "")).Result;

                if (ds.Tables.Count > 0)
                {
                    this.CurrentPatientModifiedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["modified_date"].ToString());

                    return Convert.ToBoolean(ds.Tables[0].Rows[0]["active"].ToString());
                }
                else
                {
                    return false;
                }
            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_meth);
                throw NHex;

            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, current_meth, SQLex);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, current_meth, e);
            }
        }



        /// <summary>
        /// Turns free text into a patient id according to the current search option, returning 0
        /// when there is no match or no exact match. A found row also sets
        /// CurrentPatientModifiedDate.
        /// </summary>
        public int GetPatientID(string patientDisplayText)
        {
            string current_method = "GetPatientID()";
            try
            {
                DataSet ds = new DataSet();
                string sLastName = "";
                string sFirstName = "";
                string displayID = "";
                DataRow row = null;

                // Only the patient-id branch uses this trimmed copy; the last-name branch parses
                // cboPatientSearch.Text itself.
                patientDisplayText = patientDisplayText.Trim(); //trim leading and trailing blanks if any

                if (currentSearchOption == SearchOptions.enuLastName)
                {
                    // Text shaped like "Last, First (A123)" is split into parts. tmpArray[1] is "
                    // First (A123)": length 13 with "(" at 7, so the id is Substring(8, 13 - 7 -
                    // 2) = "A123". Cutting at 7 gives " First ", dropping one more character gives
                    // " First", and trimming gives "First". Without "(", the first name keeps its
                    // leading space; without a comma, the whole text is the last name.
                    if (cboPatientSearch.Text.Contains(","))
                    {
                        string[] tmpArray = cboPatientSearch.Text.Split(',');
                        sLastName = tmpArray[0];

                        if(tmpArray[1].Contains("("))
                        {
                            var startIndex = tmpArray[1].IndexOf("(");
                            string displayid = tmpArray[1].Substring(startIndex + 1, tmpArray[1].Length - startIndex - 2);
                            displayID = displayid;

                            tmpArray[1] = tmpArray[1].Substring(0, startIndex);
                            tmpArray[1] = tmpArray[1].Substring(0, tmpArray[1].Length - 1);
                            sFirstName = tmpArray[1].Trim();
                        }
                        else
                        {
                            sFirstName = tmpArray[1];
                        }

                    }



                    else
                    {
                        sLastName = cboPatientSearch.Text;
                    }
                    //INT,VARCHAR(15),NVARCHAR(20),NVARCHAR(20
                    ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("patient_state_retrieve_p", true, 0, displayID, sLastName, sFirstName)).Result;

                    // Only the first returned row is used. With no rows, row stays null and 0 is
                    // returned.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        row = ds.Tables[0].Rows[0];
                    }

                }

                else if (currentSearchOption == SearchOptions.enuPatientID)
                {


                    //Parse off any "(" in the case that somebody typed in a full name
                    string display_id_param = "";
                    // Everything from "(" onward is dropped, so "A123 (Last, First)" is sent as
                    // "A123".
                    if (patientDisplayText.Contains("("))
                    {
                        int index = patientDisplayText.IndexOf("(");
                        display_id_param = patientDisplayText.Substring(0, index).Trim();
                    }
                    else
                    {
                        display_id_param = patientDisplayText.Trim();
                    }

                    //INT,VARCHAR(15),NVARCHAR(20),NVARCHAR(20
                    ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("patient_state_retrieve_p", true, 0, display_id_param, "", "")).Result;

                    //If one patient is found 
                    if (ds.Tables[0].Rows.Count >= 1)
                    {
                        //Find rows that match exact (Sometmes you will 5 5 matches)
                        bool foundExactMatch = false;
                        // The server may return several partial matches. Only a row whose
                        // display_id equals the typed id, ignoring case, is accepted, and the
                        // first such row wins.
                        foreach (System.Data.DataRow rw in ds.Tables[0].Rows)
                        {
                            if (rw["display_id"].ToString().ToUpper() == display_id_param.ToUpper())
                            {
                                foundExactMatch = true;
                                row = rw;
                                break;
                            }
                        }

                        //Notify user if ambiguities were encountered
                        if (!foundExactMatch)
                        {
                            // Rows came back but none matched exactly, so 0 is returned here. With
                            // zero rows no message is shown and row stays null.
                            System.Windows.Forms.MessageBox.Show("More than one potential match found. Please use patient search.", "Multiple potential matches found");
                            return 0;
                        }
                    }
                }


                // For a search option other than the two above, neither branch runs and row stays
                // null, which gives 0.
                if (row != null)
                {
                    this.CurrentPatientModifiedDate = Convert.ToDateTime(row["modified_date"].ToString());
                    return Convert.ToInt32(row["patient_id"].ToString());
                }
                else
                {
                    return 0;
                }
            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_method);
                throw NHex;
            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, current_method, SQLex);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, current_method, e);
            }
        }


        /// <summary>
        /// Loads all open bottles. Optional passed machineName will only retrieve open bottles for the given device name. Passing in no parameter retrieves open bottles for this machine.
        /// </summary>
        /// <param name="machineName">The name of the open bottle device.</param>
        /// <returns></returns>
        /// <exception cref="TortaraException">The exception encountered in the data access layer.</exception>
        public OpenBottleCollection LoadOpenBottleCollection(string machineName = "")
        {
            string current_meth = "LoadOpenBottleCollection()";

            try
            {
                // Null or empty falls back to appObject's machine name, so the two branches differ
                // only in which name is sent.
                if(string.IsNullOrEmpty(machineName))
                {
                    return Task.Run(() => OpenBottleCollectionServiceWrapper.GetOpenBottleCollection(appObject.MachineName)).Result;
                }
                else 
                {
                    return Task.Run(() => OpenBottleCollectionServiceWrapper.GetOpenBottleCollection(machineName)).Result;
                }          
            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_meth);
                throw NHex;

            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, current_meth, SQLex);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, current_meth, e);
            }
        }

        /// <summary>
        /// Fetches the full inventory unit type collection, blocking until it arrives; failures are
        /// wrapped like the other server calls.
        /// </summary>
        public InventoryUnitTypeCollection LoadInventoryUnitTypeCollection()
        {
            string current_meth = "LoadInventoryUnitTypeCollection()";

            try
            {
                return Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.InventoryUnitTypes.InventoryUnitTypeCollectionServiceWrapper.GetInventoryUnitTypeCollection()).Result;
            }
            catch (TortaraException NHex)
            {
                NHex.CallStack.Push(CLASS_NAME, current_meth);
                throw NHex;

            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, current_meth, SQLex);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, current_meth, e);
            }
        }
        #endregion Wrapper Methods

    }


}

/*
 * Loads lookup lists from web service wrappers, caches them in lazily filled properties, and
 * tracks which patient the main window currently has selected. Each Load method blocks on
 * Task.Run(...).Result and either rethrows a TortaraException with its frame added or wraps any
 * other failure in one; each collection getter calls its loader when its cache is empty, and on
 * failure shows the error and returns null. The CurrentPatientID setter sets the status flags,
 * copies the ID into appObject, looks up the display name, raises the change and then hands the ID
 * to the active document or keeps it in ActivePatientID. CurrentDate caches the server date and
 * compares it with the local clock, alerting the user when they differ.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.App.Resource;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Resource;
using Tortara.Framework.WebAPI.Authentication.Shared.Interfaces;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.DoseTypes;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.DrugTypes;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.InventoryDispense;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Xceed.SmartUI;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
    public partial class MainForm : SdiForm, IMessageFilter, IReloginProvider
    {
        /// <summary>
        /// Fetches dose types synchronously: Task.Run runs the wrapper call on a pool thread and
        /// .Result blocks the caller until it completes. The doseTypeCollection getter calls this
        /// when its cached collection is empty.
        /// </summary>
        public DoseTypeCollection LoadDoseTypeCollection()
        {
            // The method label goes into the exception's call stack, so the reported error names
            // this method.
            string method = "LoadDoseTypeCollection()";
            try
            {
                // Result wraps a service failure in an AggregateException, so it lands in the
                // general catch rather than the TortaraException one.
                return Task.Run(() => DoseTypeCollectionServiceWrapper.GetDoseTypes(0)).Result;
            }
            catch (TortaraException ex)
            {
                // A TortaraException already carries a call stack, so this frame is added and the
                // same object is rethrown rather than wrapped again.
                ex.CallStack.Push(CLASS_NAME, method);
                throw ex;
            }
            catch (SqlException ex)
            {
                // Database and other failures are both turned into a TortaraException with an
                // empty message, this class name and the method label, with the caught exception
                // passed along.
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }

        /// <summary>
        /// Fetches drug types by blocking on the wrapper call; the drugTypeCollection getter calls
        /// this when its cache is empty.
        /// </summary>
        public DrugTypeCollection LoadDrugTypeCollection()
        {
            string method = "LoadDrugTypeCollection()";
            try
            {
                
                return Task.Run(() => DrugTypeCollectionServiceWrapper.GetDrugTypeCollection()).Result;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, method);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }

        /// <summary>
        /// Fetches inventory dispense entries by blocking on the wrapper call; used by the
        /// inventoryDispenseCollection getter to fill its cache.
        /// </summary>
        public InventoryDispenseCollection LoadInventoryDispenseCollection()
        {
            string method = "LoadInventoryDispenseCollection()";
            try
            {
                return Task.Run(() => InventoryDispenseCollectionServiceWrapper.GetInventoryDispenseCollection()).Result;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, method);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }

        /// <summary>
        /// Fetches schedule types for the form's Server, so Server must be set before the first
        /// call; the scheduleTypeCollection getter uses this to fill its cache.
        /// </summary>
        public ScheduleTypeCollection LoadScheduleTypeCollection()
        {
            string method = "LoadScheduleTypeCollection()";
            try
            {
                return Task.Run(() => ScheduleTypeCollectionServiceWrapper.GetScheduleTypeCollection(Server)).Result;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, method);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }

        /// <summary>
        /// Fetches holidays for appObject.SiteID. The SiteID is read inside the task, so a null
        /// appObject fails there and arrives at the general catch as a wrapped exception.
        /// </summary>
        public Tortara.Framework.WebAPI.Shared.Holidays.HolidayCollection LoadHolidayCollection()
        {
            string method = "LoadHolidayCollection()";
            try
            {
                return Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Holidays.HolidayCollectionServiceWrapper.GetHolidayCollection(appObject.SiteID)).Result;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, method);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }

        /// <summary>
        /// Shows a modal warning with both clocks; the CurrentDate getter calls it when the server
        /// date and the local time differ by more than an hour.
        /// </summary>
        public void AlertDateDiscrepency(DateTime ServerDateTime)
        {
            string method = "AlertDateDiscrepency()";
            try
            {
                // DateTime.Now is read when the box is built, so the computer time shown is the
                // moment of the alert, while ServerDateTime is the value CurrentDate just fetched.
                MessageBox.Show(
                    "The date of this computer and the date of your server do not currently match. Please review both dates and reset the wrong date/time to the proper date/time. Failure to do so will lead to unexpected errors in the system." +
                    "\n\nCurrent Computer Date: " + DateTime.Now.ToString() +
                    "\n\nCurrent Server Date: " + ServerDateTime.ToString() +
                    "\n", "Date Discrepancy Detected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, method);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }
        /// <summary>
        /// Opens the sample identity table as a document when its menu item is clicked.
        /// </summary>
        private void mnuTestIdentity_Click(object sender, SmartItemClickEventArgs e)
        {
            string method = "mnuTestIdentity_Click()";
            try
            {
                // ShowDoc receives the child form's full type name as a string; the document it
                // returns becomes activeDoc.
                activeDoc = this.ShowDoc("Solsalio.Client.SampleIdentityTable", "Sample Identity Table", null, null, false, null);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, method);
                // As a click handler it shows the error here instead of rethrowing it, unlike the
                // public Load methods.
                Error.Show(nex);
            }
            catch (SqlException sex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, method, sex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, method, ex));
            }
            finally
            {
            }
        }
        /// <summary>
        /// Switches patient search between ID and last name, reloads patient info, and clears the
        /// current patient selection. Errors are rethrown, so callers such as the menu handlers
        /// must show them.
        /// </summary>
        public void SetSearchOptions(SearchOptions searchOption, bool bLogin)
        {
            string method = "SetSearchOptions()";
            try
            {
                this.currentSearchOption = searchOption;

                // Patient info is reloaded with bLogin unchanged before the switch below clears
                // the selected patient.
                LoadPatientInfo(bLogin);

                // Only the two search options are handled; any other value leaves the toolbar
                // text, menu check images and current patient untouched.
                switch (currentSearchOption)
                {
                    case SearchOptions.enuPatientID:
                        this.toolSearchBy.Text = "Patient ID";
                        this.mnuSearchByLastName.Image = null;
                        // The Select image acts as a check mark and is moved to the chosen menu
                        // item while the other item's image is cleared.
                        this.mnuSearchByPatientID.Image = images.GetImage(Toolbar16.Select);
                        // The ID is zeroed before the name is cleared, and the order matters: the
                        // CurrentPatientDisplayName setter tests CurrentPatientID, so with 0 it
                        // takes its no-patient branch, turning the label red and, because the text
                        // is empty, showing the NoPatient photo.
                        this.CurrentPatientID = 0;
                        this.CurrentPatientDisplayName = "";
                        this.CurrentDisplayID = "";
                        break;
                    case SearchOptions.enuLastName:
                        this.toolSearchBy.Text = "Last Name";
                        this.mnuSearchByLastName.Image = images.GetImage(Toolbar16.Select);
                        this.mnuSearchByPatientID.Image = null;
                        this.CurrentPatientID = 0;
                        this.CurrentPatientDisplayName = "";
                        this.CurrentDisplayID = "";
                        break;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, method);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }
        /// <summary>
        /// Log-off handler that replaces the application object.
        /// </summary>
        private void toolLogOff_Click(object sender, SmartItemClickEventArgs e)
        {
            string method = "toolLogOff_Click";
            try
            {
                // A new App is built for the same Server; the old object, together with the
                // currentClientID and currentClientDisplayID the patient setters copied into it,
                // is no longer referenced by this form.
                appObject = new Solsalio.Common.Forms.App(Server, 1, null, null);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, method);
                Error.Show(nex);
            }
            catch (SqlException sex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, method, sex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, method, ex));
            }
            finally
            {
            }
        }
        /// <summary>
        /// The central patient selector. Setting it updates the active and invalid flags,
        /// appObject.currentClientID and the display name, raises the patient-changed handling, and
        /// then forwards the ID to the active document or ActivePatientID.
        /// </summary>
        public int CurrentPatientID
        {
            get
            {
                return _CurrentPatientID;
            }
            set
            {
                try
                {
                    // The body runs when the ID changes or when 0 is set, so clearing to 0 always
                    // refreshes the flags and alerts, even if the ID was already 0; setting the
                    // same non-zero ID again skips straight to the forwarding below.
                    if (value != _CurrentPatientID || value == 0)
                    {
                        if (value != 0)
                        {
                            // A non-zero ID is never marked invalid; IsPatientActive only chooses
                            // whether it counts as inactive, which later turns the name label red.
                            if (this.IsPatientActive(value))
                            {
                                this.isInactive = false;
                                this.isInvalid = false;
                            }
                            else
                            {
                                this.isInvalid = false;
                                this.isInactive = true;
                            }

                            _CurrentPatientID = value;
                            // The ID is copied into appObject so code holding the application
                            // object sees the same patient.
                            appObject.currentClientID = value;
                        }
                        else
                        {
                            // Zero means no patient: the state is invalid, not inactive, and
                            // appObject is cleared to match.
                            this.isInactive = false;
                            this.isInvalid = true;

                            _CurrentPatientID = 0;

                            appObject.currentClientID = 0;
                        }

                        // Get information from display_name
                        int index = 0;
                        if (dvActivePatients.Count > 0)
                        {
                            // Find looks up the combo box text in the view's sort key rather than
                            // the new ID and returns -1 on no match, in which case the display
                            // name keeps its old value. Assigning the name runs its setter, which
                            // reads isInactive and CurrentPatientID, so both must already be set
                            // above.
                            index = dvActivePatients.Find(cboPatientSearch.Text);
                            if (index >= 0)
                            {
                                CurrentPatientDisplayName = dvActivePatients[index]["display_name"].ToString();
                            }
                        }
                        // Change notification and the alert refresh run only after ID, flags and
                        // name are all updated.
                        this.OnPatientChanged();
                        RefeshAlert();
                    }

                    // With a document open, the ID goes to it only when it is an Solsalio form and
                    // not locked, so a locked document keeps its patient. With no document open,
                    // the ID is kept in ActivePatientID.
                    if (dwManager.ActiveDocument != null)
                    {
                        ISolsalioForm IF;
                        // This block runs even when the ID did not change, so setting the same ID
                        // again re-sends it to the active document.
                        string s = dwManager.ActiveDocument.Child.GetType().ToString();
                        // IndexOf(...) == 0 means the child's full type name starts with "Solsalio".
                        // Only those children are cast to ISolsalioForm.
                        if (s.IndexOf("Solsalio") == 0)
                        {
                            IF = (ISolsalioForm)dwManager.ActiveDocument.Child;

                            // The child is also cast to SdiChildDoc to read IsLocked; a locked
                            // document keeps its patient even though this form's current ID has
                            // changed.
                            if (!((SdiChildDoc)dwManager.ActiveDocument.Child).IsLocked)
                            {
                                IF.PatientID = CurrentPatientID;
                            }
                        }
                    }
                    else
                    {
                        // With no document open the ID is kept here.
                        this.ActivePatientID = CurrentPatientID;
                    }
                }
                catch (Exception ex)
                {
                    // Failures are shown in a message box and not rethrown, so callers cannot tell
                    // the setter stopped early, and anything already assigned, such as
                    // _CurrentPatientID, stays changed.
                    MessageBox.Show(ex.Message, ex.Source);
                }
            }
        }
        /// <summary>
        /// Holds the current patient's picture and mirrors it into the picture boxes on the
        /// messaging, favourites and web-links panels.
        /// </summary>
        public System.Drawing.Image CurrentPatientPhoto
        {
            get
            {
                return _CurrentPatientPhoto;
            }
            set
            {
                // The three picture boxes are updated only when both fav and mess are non-null;
                // otherwise only the stored image changes.
                if (!(fav == null) && !(mess == null))
                {
                    this.messPicPhoto.Image = value;
                    this.favPicPhoto.Image = value;
                    this.webLinksPicPhoto.Image = value;
                }
                // The field is stored in every case, so the getter always returns the last image
                // set even when the panels were not updated.
                _CurrentPatientPhoto = value;
            }
        }
        public DateTime CurrentPatientModifiedDate
        {
            get
            {
                return _CurrentPatientModifiedDate;
            }
            set
            {
                _CurrentPatientModifiedDate = value;
            }
        }
        /// <summary>
        /// Setting the display ID also copies it into appObject.currentClientDisplayID, so
        /// appObject must exist before this is assigned.
        /// </summary>
        public string CurrentDisplayID
        {
            get
            {
                return _CurrentDisplayID;
            }
            set
            {
                _CurrentDisplayID = value;
                appObject.currentClientDisplayID = value;
            }
        }
        /// <summary>
        /// Shows the name in lblPatientDisplay, colouring it by patient state, and stores it. The
        /// colour depends on CurrentPatientID and isInactive, so those must be set before the name.
        /// </summary>
        public string CurrentPatientDisplayName
        {
            get
            {
                return _CurrentPatientDisplayName;
            }
            set
            {
                try
                {
                    if (this.CurrentPatientID != 0)
                    {
                        if (isInactive)
                        {
                            this.lblPatientDisplay.Text = value;
                            this.lblPatientDisplay.ForeColor = Color.Red;
                            // For an inactive patient the search combo is reloaded unless
                            // bPatientSearchLoad is true.
                            if (!bPatientSearchLoad)
                            {
                                this.LoadPatientSearchCombo(false, false, false);
                            }

                        }
                        else
                        {
                            lblPatientDisplay.Text = value;
                            lblPatientDisplay.ForeColor = Color.Black;
                        }
                    }
                    else
                    {
                        // With no patient, the label still shows the text passed in, in red, but
                        // the stored name is then blanked, so the getter returns "" while the
                        // label may show text.
                        this.lblPatientDisplay.ForeColor = Color.Red;
                        lblPatientDisplay.Text = value;
                        value = "";
                        // The photo follows the label text: an empty value, as passed by
                        // SetSearchOptions, gives the NoPatient image, and any non-empty text
                        // gives patientInvalid.
                        if (this.lblPatientDisplay.Text.Length == 0)
                        {
                            this.CurrentPatientPhoto = ResourceManagment.GetImage("NoPatient");
                        }
                        else
                        {
                            this.CurrentPatientPhoto = ResourceManagment.GetImage("patientInvalid");
                        }
                    }
                    _CurrentPatientDisplayName = value;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, ex.Source);
                }
            }
        }
        /// <summary>
        /// Patient ID kept by the CurrentPatientID setter when no document is open.
        /// </summary>
        public int ActivePatientID
        {
            get
            {
                return _ActivePatientID;
            }
            set
            {
                _ActivePatientID = value;
            }
        }
        /// <summary>
        /// Set by the CurrentPatientID setter: true only after the ID is set to 0.
        /// </summary>
        public bool isInvalid
        {
            get
            {
                return _isInvalid;
            }
            set
            {
                _isInvalid = value;
            }
        }
        /// <summary>
        /// Set by the CurrentPatientID setter: true for a non-zero ID that IsPatientActive rejects;
        /// read by the display name setter to pick the red label and reload the combo.
        /// </summary>
        public bool isInactive
        {
            get
            {
                return _isInactive;
            }
            set
            {
                _isInactive = value;
            }
        }
        /// <summary>
        /// Server-based current date, cached and returned without its time part. On any failure the
        /// error is shown and DateTime.MinValue is returned, so callers must treat MinValue as no
        /// date.
        /// </summary>
        public DateTime CurrentDate
        {
            get
            {
                string method = "CurrentDate_get";
                try
                {

                    // MinValue marks an empty cache, so the first read fetches the server date; a
                    // failed fetch leaves the field at MinValue, so the next read tries again.
                    if (this._CurrentDate == DateTime.MinValue)
                    {
                        this._CurrentDate = CommonMethods.GetSystemDate(this.Server);
                    }

                    /* do a check to see if the computer date and the server date are the same
                     * if they are not grab the server date and alert the user
                     */

                    if (_CurrentDate.Date != DateTime.Now.Date)
                    {
                        // A cached date from an earlier day, for example after the program runs
                        // past midnight, is refreshed here. If the server date differs from the
                        // local date, this check stays true and the server is queried on every
                        // read.
                        this._CurrentDate = CommonMethods.GetSystemDate(this.Server);

                        // The alert appears only when CommonMethods.DateDiff, in hour units, gives
                        // more than 1; a smaller gap refreshes the cache silently.
                        if (CommonMethods.DateDiff(this._CurrentDate, DateTime.Now, "h") > 1)
                        {
                            AlertDateDiscrepency(this._CurrentDate);
                        }
                    }

                    // Only the date part is returned, so the time of day in the cached value never
                    // reaches callers.
                    return this._CurrentDate.Date;
                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                    return DateTime.MinValue;
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                    return DateTime.MinValue;
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                    return DateTime.MinValue;
                }
            }
            // Replaces the cached date; setting DateTime.MinValue makes the next read fetch from
            // the server again.
            set
            {
                string method = "CurrentDate_set";
                try
                {
                    this._CurrentDate = value;

                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                }
            }
        }
        /// <summary>
        /// Lazily loaded open bottle list. A count of 0 triggers LoadOpenBottleCollection, so an
        /// empty result is fetched again on every read; a null field fails at Count, and the getter
        /// shows the error and returns null.
        /// </summary>
        public OpenBottleCollection openBottleCollection
        {
            get
            {
                string method = "openBottleCollection_get";
                try
                {
                    if (_openBottleCollection.Count == 0)
                    {
                        _openBottleCollection = LoadOpenBottleCollection("");
                    }

                    return this._openBottleCollection;
                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                    return null;
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                    return null;
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                    return null;
                }
            }
            set
            {
                string method = "openBottleCollection_set";
                try
                {
                    this._openBottleCollection = value;

                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                }
            }
        }
        /// <summary>
        /// Lazily loaded unit types: refetched whenever the cached collection is empty, and null is
        /// returned after an error is shown, including when the field itself is null.
        /// </summary>
        public InventoryUnitTypeCollection inventoryUnitTypeCollection
        {
            get
            {
                string method = "inventoryUnitTypeCollection_get";
                try
                {
                    if (_inventoryUnitTypeCollection.Count == 0)
                    {
                        // The loaded result replaces the cache; if it is empty too, the next read
                        // repeats the fetch.
                        this._inventoryUnitTypeCollection = LoadInventoryUnitTypeCollection();
                    }

                    return this._inventoryUnitTypeCollection;
                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                    return null;
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                    return null;
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                    return null;
                }
            }
            set
            {
                string method = "inventoryUnitTypeCollection_set";
                try
                {
                    this._inventoryUnitTypeCollection = value;

                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                }
            }
        }
        /// <summary>
        /// Lazily loaded dose types backed by LoadDoseTypeCollection. Because that method rethrows,
        /// its failures reach the catches here, which show them and return null.
        /// </summary>
        public DoseTypeCollection doseTypeCollection
        {
            get
            {
                string method = "doseTypeCollection_get";
                try
                {
                    if (_doseTypeCollection.Count == 0)
                    {
                        this._doseTypeCollection = LoadDoseTypeCollection();
                    }

                    return this._doseTypeCollection;
                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                    return null;
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                    return null;
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                    return null;
                }
            }
            set
            {
                string method = "doseTypeCollection_set";
                try
                {
                    this._doseTypeCollection = value;

                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                }
            }
        }
        /// <summary>
        /// Lazily loaded drug types backed by LoadDrugTypeCollection; refetched while empty, null
        /// after a shown error.
        /// </summary>
        public DrugTypeCollection drugTypeCollection
        {
            get
            {
                string method = "drugTypeCollection_get";
                try
                {
                    if (_drugTypeCollection.Count == 0)
                    {
                        this._drugTypeCollection = LoadDrugTypeCollection();
                    }

                    return this._drugTypeCollection;
                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                    return null;
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                    return null;
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                    return null;
                }
            }
            set
            {
                string method = "drugTypeCollection_set";
                try
                {
                    this._drugTypeCollection = value;

                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                }
            }
        }
        /// <summary>
        /// Lazily loaded dispense entries backed by LoadInventoryDispenseCollection; an empty cache
        /// is refetched on each read and errors return null.
        /// </summary>
        public InventoryDispenseCollection inventoryDispenseCollection
        {
            get
            {
                string method = "inventoryDispenseCollection_get";
                try
                {
                    if (_inventoryDispenseCollection.Count == 0)
                    {
                        this._inventoryDispenseCollection = LoadInventoryDispenseCollection();
                    }

                    return this._inventoryDispenseCollection;
                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                    return null;
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                    return null;
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                    return null;
                }
            }
            set
            {
                string method = "inventoryDispenseCollection_set";
                try
                {
                    this._inventoryDispenseCollection = value;

                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                }
            }
        }
        /// <summary>
        /// Lazily loaded schedule types for the current Server; the emptiness test uses the LINQ
        /// Count() extension, but the rule is the same as the other caches: refetch while empty,
        /// null after a shown error.
        /// </summary>
        public ScheduleTypeCollection scheduleTypeCollection
        {
            get
            {
                string method = "scheduleTypeCollection_get";
                try
                {
                    if (_scheduleTypeCollection.Count() == 0)
                    {
                        this._scheduleTypeCollection = LoadScheduleTypeCollection();
                    }

                    return this._scheduleTypeCollection;
                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                    return null;
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                    return null;
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                    return null;
                }
            }
            set
            {
                string method = "scheduleTypeCollection_set";
                try
                {
                    this._scheduleTypeCollection = value;

                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                }
            }
        }
        /// <summary>
        /// Lazily loaded holidays for the application object's site. The cache is not keyed by
        /// site, so a non-empty cache keeps serving the holidays loaded for the site in use at the
        /// time of the fetch.
        /// </summary>
        public Tortara.Framework.WebAPI.Shared.Holidays.HolidayCollection holidayCollection
        {
            get
            {
                string method = "holidayCollection_get";
                try
                {
                    if (_holidayCollection.Count == 0)
                    {
                        this._holidayCollection = LoadHolidayCollection();
                    }

                    return this._holidayCollection;
                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                    return null;
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                    return null;
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                    return null;
                }
            }
            set
            {
                string method = "holidayCollection_set";
                try
                {
                    this._holidayCollection = value;
                }
                catch (TortaraException nex)
                {
                    nex.CallStack.Push(CLASS_NAME, method);
                    Error.Show(nex);
                }
                catch (SqlException sex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, sex));
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, method, ex));
                }
            }
        }
        /// <summary>
        /// Switches the search to patient ID without the login flag; SetSearchOptions rethrows its
        /// errors, and they are shown to the user here.
        /// </summary>
        private void mnuSearchByPatientID_Click(object sender, EventArgs e)
        {
            string method = "mnuSearchByPatientID_Click()";
            try
            {
                SetSearchOptions(MainForm.SearchOptions.enuPatientID, false);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, method);
                Error.Show(nex);
            }
            catch (SqlException sex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, method, sex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, method, ex));
            }
            finally
            {
            }
        }
    }
}

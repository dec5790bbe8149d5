/*
 * Lists site announcements in a grid and edits one at a time in the detail panel below it. Display
 * fills the site combo and sets the form state, defines the grid columns, fetches the
 * announcements from the service, and wraps them in a BindingSource. It then pushes the current
 * record into the detail controls. The fields bs, announcmentCol and currentMode are shared by
 * every step: the New and Edit buttons change currentMode and call SetFormState, Save copies the
 * controls into bs.Current and sends it to the service, and Cancel either reverts to View or
 * closes. Helper methods rethrow errors as TortaraException with their name pushed on the call
 * stack, while event handlers show them through Error.Show instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using System.Drawing;
using Tortara.Framework.Common.Forms;
using Solsalio.Common;
using Tortara.Framework.Remote.Shared;
using System.Linq;

using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Announcements;
using Tortara.Framework.Forms;
using Tortara.Framework.Resource;
using Solsalio.Integration;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using Tortara.Framework.Remote.Shared.Enumerators;

namespace Solsalio.Client
{
    public partial class SiteAnnouncements : MethCenteredSDIChildDoc
    {
        /// <summary>
        /// Name of this class.
        /// </summary>
        private const string CLASS_NAME = "SiteAnnouncements";

        /// <summary>
        /// The message of the exceptions this screen wraps: empty, as the other screens pass, so the
        /// error dialog shows the inner exception.
        /// </summary>
        private const string ErrMess = "";

        /// <summary>
        /// Read by SetFormState, btnSave_Click and btnCancel_Click. New and Edit set it; Save and
        /// Cancel return it to View. Until a button sets it, it holds the enum's default value, and
        /// SetFormState treats any mode it does not list the same as View.
        /// </summary>
        private FormModes currentMode;      //The current mode of the form (ex. New Mode, Edit Mode, or View Mode).
        /// <summary>
        /// Created in BindGrid and null before that, which UpdateControlValues checks. Its Current
        /// is the record the detail controls show and the record Save writes into.
        /// </summary>
        private BindingSource bs = null;

        /// <summary>
        /// Filled by RetrieveData and handed to bs as its DataSource in BindGrid.
        /// </summary>
        List<Announcement> announcmentCol = null;

        public SiteAnnouncements()
            : base()
        {
            // Only builds the designer controls; no data is loaded until Display runs.
            InitializeComponent();
        }

        /// <summary>
        /// Display is called when the form is first loaded.
        /// It initializes the form, retrieves the data, 
        /// formats the grid, and displays the data.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            ///Used for exception handling.
            string METHOD_NAME = "Display";

            // The order matters. The site combo must be filled before UpdateControlValues sets its
            // SelectedValue, the columns must exist before the grid is bound, and the list must be
            // fetched before BindGrid wraps it.
            try
            {
                this.InitForm();
                this.InitGrid();
                this.RetrieveData();
                this.BindGrid();
                // BindGrid attaches the CurrentChanged handler only after setting DataSource, so
                // the first record is pushed into the controls by calling the handler directly.
                this.bs_CurrentChanged(this.bs, new EventArgs());
            }
            catch (TortaraException oEx)
            {
                // A TortaraException is passed on with this method added to its call stack; any
                // other exception is wrapped in a new TortaraException that names this class and
                // method.
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw oEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
        }

        /// <summary>
        /// Runs the same initialization sequence as the object[] overload, for callers that pass
        /// string arguments.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            ///Used for exception handling.
            string METHOD_NAME = "Display";

            try
            {
                this.InitForm();
                this.InitGrid();
                this.RetrieveData();
                this.BindGrid();
                this.bs_CurrentChanged(this.bs, new EventArgs());
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw oEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
        }

        /// <summary>
        /// Formats the list in regards to fonts, color,
        /// and column titles.
        /// </summary>
        private void InitGrid()
        {
            string METHOD_NAME = "InitGrid";

            try
            {
                ///Set up columns of Xceed Grid to be bound
                Xceed.Grid.DataBoundColumn clmApptIDCol = new Xceed.Grid.DataBoundColumn("ID");
                // Each column's field name must match an Announcement property name for the bound
                // values to appear.
                Xceed.Grid.DataBoundColumn clmAnnTypeIDCol = new Xceed.Grid.DataBoundColumn("AnnouncementTypeID");
                Xceed.Grid.DataBoundColumn clmStartDate = new Xceed.Grid.DataBoundColumn("StartDate");
                Xceed.Grid.DataBoundColumn clmEndDate = new Xceed.Grid.DataBoundColumn("EndDate");
                Xceed.Grid.DataBoundColumn clmAnnouncementText = new Xceed.Grid.DataBoundColumn("AnnouncementText");
                Xceed.Grid.DataBoundColumn clmEntryDate = new Xceed.Grid.DataBoundColumn("EntryDate");
                Xceed.Grid.DataBoundColumn clmModifiedDate = new Xceed.Grid.DataBoundColumn("ModifiedDate");
                Xceed.Grid.DataBoundColumn clmEnteredBy = new Xceed.Grid.DataBoundColumn("EnteredBy");
                Xceed.Grid.DataBoundColumn clmModifiedBy = new Xceed.Grid.DataBoundColumn("ModifiedBy");
                Xceed.Grid.DataBoundColumn clmAnnouncementTypeDesc = new Xceed.Grid.DataBoundColumn("AnnouncementTypeDesc");
                Xceed.Grid.DataBoundColumn clmIcon = new Xceed.Grid.DataBoundColumn("IconResouceName");
                Xceed.Grid.DataBoundColumn clmSiteID = new Xceed.Grid.DataBoundColumn("SiteID");
                Xceed.Grid.DataBoundColumn clmSiteDisplayType = new Xceed.Grid.DataBoundColumn("SiteDisplayType");

                //clmApptIDCol config:

                clmApptIDCol.Visible = false;
                // Only four columns are visible, ordered by VisibleIndex: Type (1), Announcement
                // Text (2), Start Date (3), End Date (4). The hidden columns all have index 0.
                clmApptIDCol.VisibleIndex = 0;
                clmApptIDCol.Width = 50;
                clmApptIDCol.Title = "ID";

                clmIcon.Visible = false;
                clmIcon.VisibleIndex = 0;
                clmIcon.Width = 50;
                clmIcon.Title = "IconResouceName";

                clmAnnouncementTypeDesc.Visible = true;
                clmAnnouncementTypeDesc.VisibleIndex = 1;
                clmAnnouncementTypeDesc.Width = 100;
                clmAnnouncementTypeDesc.Title = "Type";

                //clmAnnTypeID config
                clmAnnTypeIDCol.Visible = false;
                clmAnnTypeIDCol.Title = "Announcement Type ID";
                clmAnnTypeIDCol.Width = 50;


                //clmStartDate config:
                clmStartDate.Visible = true;
                clmStartDate.VisibleIndex = 3;
                clmStartDate.Width = 80;
                clmStartDate.Title = "Start Date";
                System.Globalization.DateTimeFormatInfo oDateInfo;
                oDateInfo = new System.Globalization.DateTimeFormatInfo();
                // The current culture's short date pattern is copied into a separate format
                // object, and the "d" specifier below then formats the value with that pattern.
                oDateInfo.ShortDatePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                clmStartDate.FormatProvider = oDateInfo;
                clmStartDate.FormatSpecifier = "d";

                //clmEndDate config:
                clmEndDate.Visible = true;
                clmEndDate.VisibleIndex = 4;
                clmEndDate.Width = 80;
                clmEndDate.Title = "End Date";
                System.Globalization.DateTimeFormatInfo oDateInfo2;
                oDateInfo2 = new System.Globalization.DateTimeFormatInfo();
                // The End Date column gets its own format object built the same way as the Start
                // Date one.
                oDateInfo2.ShortDatePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                clmEndDate.FormatProvider = oDateInfo2;
                clmEndDate.FormatSpecifier = "d";

                clmAnnouncementText.Visible = true;
                clmAnnouncementText.Title = "Announcement Text";
                clmAnnouncementText.Width = 500;
                clmAnnouncementText.VisibleIndex = 2;

                clmModifiedDate.Visible = false;
                clmModifiedDate.Title = "Modified Date";
                clmModifiedDate.Width = 200;
                clmModifiedDate.VisibleIndex = 0;

                clmEntryDate.Visible = false;
                clmEntryDate.Title = "Entry Date";
                clmEntryDate.Width = 200;
                clmEntryDate.VisibleIndex = 0;

                clmEnteredBy.Visible = false;
                clmEnteredBy.Title = "Entered By";
                clmEnteredBy.Width = 200;
                clmEnteredBy.VisibleIndex = 0;

                clmModifiedBy.Visible = false;
                clmModifiedBy.Title = "Modified By";
                clmModifiedBy.Width = 200;
                clmModifiedBy.VisibleIndex = 0;

                // These two hold the site choice for each record; they stay bound but are never
                // shown.
                clmSiteDisplayType.Visible = false;
                clmSiteID.Visible = false;

                //Add the columns created above to the grid (grdDetails).
                this.grdDetails.Columns.Add(clmApptIDCol);
                this.grdDetails.Columns.Add(clmAnnTypeIDCol);
                this.grdDetails.Columns.Add(clmStartDate);
                this.grdDetails.Columns.Add(clmEndDate);
                this.grdDetails.Columns.Add(clmAnnouncementText);
                this.grdDetails.Columns.Add(clmEntryDate);
                this.grdDetails.Columns.Add(clmModifiedDate);
                this.grdDetails.Columns.Add(clmEnteredBy);
                this.grdDetails.Columns.Add(clmModifiedBy);
                this.grdDetails.Columns.Add(clmAnnouncementTypeDesc);
                this.grdDetails.Columns.Add(clmIcon);
                this.grdDetails.Columns.Add(clmSiteDisplayType);
                this.grdDetails.Columns.Add(clmSiteID);
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw oEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME, METHOD_NAME, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
        }

        /// <summary>
        /// Binds the Grid
        /// </summary>
        private void BindGrid()
        {
            string METHOD_NAME = "BindGrid";

            try
            {
                // A new BindingSource is created each time this runs, and announcmentCol becomes
                // its data.
                this.bs = new BindingSource();
                this.bs.DataSource = announcmentCol;
                // Attached after DataSource is set, so the binding itself does not call the
                // handler; Display makes that first call.
                this.bs.CurrentChanged += new EventHandler(bs_CurrentChanged);

                // The grid reads its rows through bs, the same source whose Current the detail
                // controls follow.
                this.grdDetails.DataSource = this.bs;
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw oEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
        }

        /// <summary>
        /// Event handler: OnCurrentChanged
        /// </summary>
        private void bs_CurrentChanged(object sender, EventArgs e)
        {
            // This is an event handler, so errors are shown rather than rethrown. That also holds
            // when Display, btnDelete_Click or btnCancel_Click call it directly.
            string METHOD_NAME = "bs_CurrentChanged";

            try
            {
                this.UpdateControlValues();
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME, METHOD_NAME, oEx));
            }
            catch (Exception oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME, METHOD_NAME, oEx));
            }
        }

        /// <summary>
        /// Places the appropriate values on the screen. And updates the grid
        /// </summary>
        private void UpdateControlValues()
        {
            string METHOD_NAME = "UpdateControlValues";

            try
            {
                // With an empty list, or before binding, nothing is current and the controls keep
                // whatever they already show.
                if (bs != null && bs.Current != null)
                {
                    Announcement oAnnouncement = (Announcement)bs.Current;
                    // Type ID 1 means Static and 2 means Scrolling, the same mapping btnSave_Click
                    // writes back. Any other ID leaves both radio buttons as they were.
                    if (oAnnouncement.AnnouncementTypeID == 1)
                    {
                        rdoStatic.Checked = true;
                    }
                    else if (oAnnouncement.AnnouncementTypeID == 2)
                    {
                        rdoScrolling.Checked = true;
                    }
                    this.txtAnnouncementText.Text = oAnnouncement.AnnouncementText;
                    // 0001-01-01 means no end date is stored, so blank it out
                    if (oAnnouncement.EndDate != DateTime.MinValue)
                    { 
                        // A real end date is shown as is.
                        this.dteEndDate.BindableValue = oAnnouncement.EndDate;
                    }
                    else
                    { 
                        // Both the bound value and the visible text are cleared, so the calendar
                        // shows blank instead of a date.
                        this.dteEndDate.BindableValue = System.DBNull.Value;
                        this.dteEndDate.Text = "";
                    }
                    
                    this.dteStartDate.BindableValue = oAnnouncement.StartDate;

                    if (!String.IsNullOrEmpty(oAnnouncement.IconResouceName))
                    {
                        // Records store only the icon name after the resource prefix, because
                        // btnSelectIcon_Click strips that prefix. The full resource name is
                        // rebuilt here to load the image.
                        this.nPictureBox1.Image = ResourceManagement.GetEmbeddedImageResourceContent("Tortara.Framework.Resource.QueueWindowIcons." + oAnnouncement.IconResouceName,"QueueWindowIcons");
                    }
                    else 
                    {
                        this.nPictureBox1.Image = null;
                    }
                    
                    // This reads rdoSiteAll.Checked before the radio buttons are set below. When
                    // the checked state then changes, their CheckedChanged handlers adjust cboSite
                    // again.
                    SetSiteComboEnabled();
                    if (oAnnouncement.SiteDisplayType == AnnouncmentSiteDisplayType.enuAllSites)
                     {
                         // For all-site records the combo shows the single home site whose
                         // HomeClinic flag is true. Single throws if there are zero or several
                         // such sites, and that error is wrapped by the catch below.
                         this.cboSite.SelectedValue = ((App)MainSDIForm.appObject).SiteList.AllHomeSites.Where(s => s.HomeClinic == true).Single().ID;
                        this.rdoSiteAll.Checked = true;
                    }
                    else
                    {
                        // Checking this radio fires its handler, which enables the combo before
                        // the record's own site is selected.
                        this.rdoSiteSpecific.Checked = true;
                        this.cboSite.SelectedValue = oAnnouncement.SiteID;
                    }
                }
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw oEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
        }

        /// <summary>
        /// Enables or disables the site selection controls.
        /// </summary>
        private void SetSiteComboEnabled()
        {
            string METHOD_NAME = "SetSiteComboEnabled";

            try
            {
                //disable if there are no specific sites to pick from
                if (this.cboSite.Items.Count <= 1)
                {
                    // With one site or none there is nothing to choose, so the whole group, radio
                    // buttons included, is disabled.
                    this.grpSiteInfo.Enabled = false;
                }
                else
                {
                    this.grpSiteInfo.Enabled = true;

                    // The combo is editable only for a site-specific announcement.
                    if (this.rdoSiteAll.Checked)
                    {
                        this.cboSite.Enabled = false;
                    }
                    else
                    {
                        this.cboSite.Enabled = true;
                    }
                }
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw oEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME, METHOD_NAME, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME, METHOD_NAME, oEx);
            }
        }
        /// <summary>
        /// Fills in any drop down lists or any other kind of lists on the form.
        /// </summary>
        private void LoadListAndCombos()
        {
            string METHOD_NAME = "LoadListAndCombos";
            try
            {

                ((App)MainSDIForm.appObject).SiteList.FillBoundCombo(this.cboSite, ((App)MainSDIForm.appObject).UserDefaultSiteID, ((App)MainSDIForm.appObject).SiteList.AllHomeSites);
                // The combo starts on the site of the current session, not on any record's site.
                this.cboSite.SelectedValue = ((App)MainSDIForm.appObject).SiteID;

                // One entry or fewer leaves the combo disabled.
                if (this.cboSite.Items.Count > 1)
                {
                    this.cboSite.Enabled = true;
                }
                else
                {
                    this.cboSite.Enabled = false;
                }
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw oEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
        }

        /// <summary>
        /// Retrieves the announcements from the announcement service.
        /// </summary>
        private void RetrieveData()
        {
            string METHOD_NAME = "RetrieveData";

            try
            {
                // The service call runs on a thread-pool thread, and .Result blocks the UI until
                // it returns. Running the call through Task.Run keeps its continuations off the UI
                // thread that is waiting. A failure arrives as an AggregateException and is
                // wrapped by the general catch.
                this.announcmentCol = Task.Run(()=> AnnouncementServiceWrapper.GetAnnouncements(MainSDIForm.Server)).Result;
                
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw oEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME, METHOD_NAME, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME, METHOD_NAME, oEx);
            }
        }

        /// <summary>
        /// This performs initialization for a new session with the form.
        /// </summary>
        private void InitForm()
        {
            string METHOD_NAME = "InitForm";

            try
            {
                // The combo is filled before SetFormState runs, so that its lock and enable
                // changes apply to a populated screen.
                this.LoadListAndCombos();
                this.SetFormState();
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw oEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
        }

        /// <summary>
        /// Sets the status of the form controls appropriately,
        /// depending on the form mode.
        /// </summary>
        private void SetFormState()
        {
            ///Used for exception handling.
            string METHOD_NAME = "SetFormState";

            try
            {
                // In Edit and New, the details are unlocked, the New/Edit/Delete panel is
                // disabled, and Save depends on edit or add permission for this screen's
                // SecurityObjectID. In View, and in any other mode, the details are locked, Save
                // is off, and Cancel becomes Close, which btnCancel_Click relies on.
                switch (this.currentMode)
                {
                    case FormModes.Edit:
                        {
                            CommonMethods.LockControls(this.pnlDetails, false);
                            this.pnlNewEditDelete.Enabled = false;
                            this.btnSave.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, this.SecurityObjectID);
                            this.btnCancel.Text = "Cancel";
                            break;
                        }
                    case FormModes.New:
                        {
                            CommonMethods.LockControls(this.pnlDetails, false);
                            this.pnlNewEditDelete.Enabled = false;
                            this.btnSave.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, this.SecurityObjectID);
                            this.btnCancel.Text = "Cancel";
                            break;
                        }
                    case FormModes.View:
                        {
                            CommonMethods.LockControls(this.pnlDetails, true);
                            this.pnlNewEditDelete.Enabled = true;
                            this.btnSave.Enabled = false;
                            this.btnCancel.Text = "Close";
                            break;
                        }
                    default:
                        {
                            CommonMethods.LockControls(this.pnlDetails, true);
                            this.pnlNewEditDelete.Enabled = true;
                            this.btnSave.Enabled = false;
                            this.btnCancel.Text = "Close";
                            break;
                        }
                }
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw oEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME, METHOD_NAME, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME, METHOD_NAME, oEx);
            }
        }

        /// <summary>
        /// This override takes no action, so a refresh request reloads nothing on this screen.
        /// </summary>
        public override void RefreshScreen()
        {
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnNew_Click";

            try
            {
                // The mode is set before SetFormState so the details unlock and Save checks add
                // permission rather than edit permission.
                this.currentMode = FormModes.New;
                this.SetFormState();
                this.NewRecord();
                this.grpAnnouncementType.Focus();
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx));
            }
            catch (Exception oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx));
            }
        }

        /// <summary>
        /// Adds a new record, selects it in the grid and clears the detail controls.
        /// </summary>
        private void NewRecord()
        {
            string METHOD_NAME = "NewRecord";
            try
            {
                // AddNew appends a blank record to bs and makes it the current one; its Position
                // then picks the matching grid row to select.
                this.bs.AddNew();
                int iCurPos = this.bs.Position;
                this.grdDetails.SelectedRows.Clear();
                this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[iCurPos]);
                this.nPictureBox1.Image = null;
                // The calendars are cleared so the new record starts with no dates showing.
                this.dteStartDate.BindableValue = null;
                this.dteStartDate.Text = "";
                this.dteEndDate.BindableValue = null;
                this.dteEndDate.Text = "";
                // If the checked state changes, rdoSiteAll's handler selects the home site and
                // disables the combo, giving a new record the all-sites default.
                this.rdoSiteAll.Checked = true;
                
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw oEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnEdit_Click";

            try
            {
                // Edit permission, not add permission, now controls the Save button through
                // SetFormState.
                this.currentMode = FormModes.Edit;
                this.SetFormState();
                SetSiteComboEnabled();
                // An all-sites record shows the home site in the combo; a site-specific record
                // re-selects its stored SiteID.
                if (this.rdoSiteAll.Checked) {
                    this.cboSite.SelectedValue = ((App)MainSDIForm.appObject).SiteList.AllHomeSites.Where(s => s.HomeClinic == true).Single().ID;
                    this.rdoSiteAll.Checked = true;
                } else
                {
                    Announcement oAnnouncement = (Announcement)bs.Current;
                    this.rdoSiteSpecific.Checked = true;
                    this.cboSite.SelectedValue = oAnnouncement.SiteID;
                }
                this.grpAnnouncementType.Focus();
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx));
            }
            catch (Exception oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx));
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnDelete_Click";

            try
            {
                // The record's ID is read before the service call so the delete targets the row
                // selected when the button was pressed.
                int ID = ((Announcement)bs.Current).ID;

                // The call blocks until the service finishes, and its result is discarded. If it
                // throws, the row below is not removed.
                _ = Task.Run(() => AnnouncementServiceWrapper.DeleteAnnouncement(MainSDIForm.Server, ID)).Result;
              
                // The row leaves the local list only after the service call has returned, and the
                // details are then refreshed from whichever record becomes current.
                this.bs.RemoveCurrent();
                this.bs_CurrentChanged(this.bs, new EventArgs());
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME, 
                    METHOD_NAME, oEx));
            }
            catch (Exception oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME, 
                    METHOD_NAME, oEx));
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSave_Click";

            try
            {
                // When validation fails nothing is written, and the form stays in its current mode
                // for the user to correct the input.
                if (this.validateDetails())
                {

                    // A new record is sent with ID 0; the ID the service returns is stored on it
                    // further down.
                    if (this.currentMode == FormModes.New)
                    {
                        ((Announcement)this.bs.Current).ID = 0;
                    }

                    ((Announcement)this.bs.Current).ModifiedBy = ((App)MainSDIForm.appObject).UserID;
                    ((Announcement)this.bs.Current).ModifiedDate= System.DateTime.Now;
                    // Entry user and date are set only when the record is created, while the
                    // modified fields above change on every save.
                    if (this.currentMode == FormModes.New)
                    {
                        ((Announcement)this.bs.Current).EnteredBy = ((App)MainSDIForm.appObject).UserID;
                        ((Announcement)this.bs.Current).EntryDate= System.DateTime.Now;
                    }
                    ((Announcement)this.bs.Current).AnnouncementText = txtAnnouncementText.Text;
                    // Scrolling is saved as type 2 and anything else as type 1, matching
                    // UpdateControlValues.
                    if (this.rdoScrolling.Checked)
                    {
                        ((Announcement)this.bs.Current).AnnouncementTypeID = 2;
                    }
                    else
                    {
                        ((Announcement)this.bs.Current).AnnouncementTypeID = 1;
                    }
                    ((Announcement)this.bs.Current).StartDate = Convert.ToDateTime(dteStartDate.BindableValue);
                    // When no end date is chosen, EndDate is set to 0001-01-01, which
                    // UpdateControlValues treats as "no end date".
                    if (this.dteEndDate.BindableValue != System.DBNull.Value)
                    {
                        ((Announcement)this.bs.Current).EndDate = Convert.ToDateTime(dteEndDate.BindableValue);
                    }
                    else
                    {
                        ((Announcement)this.bs.Current).EndDate = DateTime.MinValue;
                    }
                    ((Announcement)this.bs.Current).SiteDisplayType = (this.rdoSiteAll.Checked) ? AnnouncmentSiteDisplayType.enuAllSites : AnnouncmentSiteDisplayType.enuSpecificSite;
                    ((Announcement)this.bs.Current).SiteID = Convert.ToInt32(this.cboSite.SelectedValue);

                    // Holds the ID returned by SaveAnnouncement; it is written to the record only
                    // in New mode.
                    int newId;

                    // The save blocks the UI until the service returns, just like RetrieveData and
                    // the delete.
                    newId = Task.Run(() => AnnouncementServiceWrapper.SaveAnnouncement(MainSDIForm.Server, (Announcement)this.bs.Current)).Result;
                                        
                    if (this.currentMode == FormModes.New)
                    {
                        ((Announcement)this.bs.Current).ID = newId;
                    }

                    // EndEdit commits the pending AddNew row, and the grid is redrawn so the
                    // edited values appear.
                    this.bs.EndEdit();
                    this.grdDetails.Invalidate();

                    // A successful save returns to View, which locks the details and re-enables
                    // New, Edit and Delete.
                    this.currentMode = FormModes.View;
                    SetFormState();

                }
 
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx));
            }
            catch (Exception oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx));
            }
        }

        /// <summary>
        /// Validates the details of the announcement.
        /// Returns true if there are no errors.
        /// Returns false if there are any validation errors.
        /// </summary>
        /// <returns></returns>
        private bool validateDetails()
        {
            string METHOD_NAME = "validateDetails";

            try
            {
                bool bDataErrors = true;

                // Label colours and the required marker are reset first, so that errors from an
                // earlier attempt do not linger.
                CommonMethods.RestoreLabels(this.pnlDetails, Color.Black);
                this.lblRequired.Visible = false;


                // ResetLabel's result decides whether the "required fields missing" message is
                // shown. In the designer, the announcement text and the start date are marked
                // Required.
                bDataErrors = CommonMethods.ResetLabel(
                this.pnlDetails, Color.Firebrick);

                if (bDataErrors == true)
                {
                    MessageBox.Show(
                        "One or more required fields are missing", "Required Fields Missing");
                    this.lblRequired.Visible = true;
                }

                //if enddate then startdate cannot be earlier.
                if (this.dteEndDate.BindableValue != System.DBNull.Value)
                {
                    // An end date earlier than the start date fails, while equal dates pass. For
                    // example, a start on the 10th with an end on the 9th fails. Both message
                    // boxes can appear in one call.
                    if (Convert.ToDateTime(dteEndDate.BindableValue) < Convert.ToDateTime(dteStartDate.BindableValue))
                    {
                        MessageBox.Show(
                            "Start date must come before end date", "Date Error");
                        bDataErrors = true;
                    }
                }

                // A single flag carries both the required-field result and the date-order result.
                if (bDataErrors)
                {
                    //Validation Problem
                    return false;
                }

                //returns true if there are no problems
                return true;
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw oEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnCancel_Click";

            try
            {
                // In View the button is labelled Close and closes the screen, passing its Tag as a
                // string.
                if (this.currentMode == FormModes.View)
                {
                    this.Close(Tag.ToString());
                }
                else
                {
                    // CancelEdit drops an unsaved AddNew row or pending edit. The controls are
                    // then reloaded from the current record, because they can still hold the
                    // user's unsaved input.
                    this.bs.CancelEdit();
                    this.currentMode = FormModes.View;
                    SetFormState();
                    this.bs_CurrentChanged(this.bs, new EventArgs());
                }
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx));
            }
            catch (Exception oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx));
            }                    
        }

        /// <summary>
        /// Opens the icon brower (Tortara.Framework.Forms.IconPicker) and settings the image and resource name of the selected object.
        /// </summary>
        private void btnSelectIcon_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "nButton1_Click";
            try
            {
                // Opens the picker as a modal dialog; only an OK result changes anything.
                Tortara.Framework.Forms.IconPicker oIconPicker = new Tortara.Framework.Forms.IconPicker(true);
                if (oIconPicker.ShowDialog() == DialogResult.OK)
                {
                    // The icon name is written straight into the current record when chosen,
                    // before Save. Only the part after the QueueWindowIcons resource prefix is
                    // kept, which UpdateControlValues expects.
                    this.nPictureBox1.Image = oIconPicker.SelectedImage;
                    ((Announcement)bs.Current).IconResouceName = oIconPicker.SelectedResourceName.Replace("Tortara.Framework.Resource.QueueWindowIcons.","");
                }
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx));
            }
            catch (Exception oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx));
            }
        }

        /// <summary>
        /// Wired to the text box's TextChanged event in the designer; it takes no action.
        /// </summary>
        private void txtAnnouncementText_TextChanged(object sender, EventArgs e)
        {
        } //end method

        /// <summary>
        /// Wraps p into lines of about MAX_LEN characters, breaking only between regex matches. An
        /// empty string yields an empty result.
        /// </summary>
        private string AddLineBreaks(string p)
        {
            var MAX_LEN = 60;
            var sb = new StringBuilder();
            int bmark = 0;

            string METHOD_NAME = "AddLineBreaks";

            try
            {
                // Each lazy match is a word with any non-word characters before it, so "one two"
                // matches "one" and " two". The evaluator is used only to walk the matches, and
                // the string Replace returns is not used. With single-spaced five-letter words,
                // the tenth word's match ends at 59, and adding the next 6-character match would
                // pass 60, so the first line is those 59 characters.
                Regex.Replace(p, ".*?\\b\\w+\\b.*?", delegate(Match m)
                {
                    // NextMatch on the last match is unsuccessful and has length 0, so the final
                    // word can still close a line. The second test breaks a single match of 60 or
                    // more characters onto its own line.
                    if (m.Index - bmark + m.Length + m.NextMatch().Length > MAX_LEN || (m.Index == bmark && m.Length >= MAX_LEN))
                    {
                        // Each line is trimmed, ends with a newline, and bmark moves past the
                        // consumed match.
                        sb.Append(p.Substring(bmark, m.Index - bmark + m.Length).Trim() + Environment.NewLine);
                        bmark = m.Index + m.Length;
                    }
                    return null;
                }, RegexOptions.Singleline);

                // Text left after the last break is appended untrimmed and without a trailing
                // newline.
                if (bmark != p.Length)
                {
                    sb.Append(p.Substring(bmark));
                }

                return sb.ToString();
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw oEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx);
            }
        } //end method

        private void rdoSiteSpecific_CheckedChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "rdoSiteSpecific_CheckedChanged";

            try
            {
                // This only enables the combo. Disabling it when all sites is chosen is done by
                // rdoSiteAll's handler.
                if (this.rdoSiteSpecific.Checked)
                {
                    this.cboSite.Enabled = true;
                }
                
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx));
            }
            catch (Exception oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx));
            }
        }

        private void rdoSiteAll_CheckedChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "";

            try
            {
                if (this.rdoSiteAll.Checked)
                {
                    // All-sites mode pins the combo to the home site, so btnSave_Click stores the
                    // home site's ID as SiteID for such records. Single throws unless exactly one
                    // site has HomeClinic set.
                    this.cboSite.SelectedValue = ((App)MainSDIForm.appObject).SiteList.AllHomeSites.Where(s => s.HomeClinic == true).Single().ID;
                    this.cboSite.Enabled = false;
                }
                
            }
            catch (TortaraException oEx)
            {
                oEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx));
            }
            catch (Exception oEx)
            {
                Error.Show(new TortaraException(ErrMess, CLASS_NAME,
                    METHOD_NAME, oEx));
            }
        }


    }
}

/*
 * A modal dialog in which the user checks one or more sites from UserSites and picks which checked
 * site they are physically at. A constructor binds the checked list, pre-checks sites either by
 * one default ID or by a set of current sites, and then fills the location combo from the checked
 * items. After that, Select All, Unselect All, the space bar and list selection changes each
 * refill the combo, so it offers only checked sites. The isLoading flag must stay true until
 * binding ends, so that the list's SelectedIndexChanged handler does not rebuild the combo halfway
 * through. Pressing OK copies the result into ActiveSites, selectedSites and CurrentLocation for
 * the caller to read after the dialog closes.
 */
using System;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared;
using Microsoft.Data.SqlClient;


namespace Tortara.Framework.Forms
{
    /// <summary>
    /// Binding and combo helpers wrap failures in TortaraException and rethrow them, while event
    /// handlers show them with Error.Show, because nothing above a handler would catch them.
    /// </summary>
    public class SiteSelection : Form
    {
        #region Constants

        /// <summary>
        /// Paired with each method's own name when an exception is pushed onto a call stack or
        /// wrapped.
        /// </summary>
        private const string CLASS_NAME = "SiteSelection";

        #endregion
        #region Properties

        /// <summary>
        /// Filled only when OK is pressed, with copies of the checked sites.
        /// </summary>
        public SiteCollection ActiveSites { get; set; }

        /// <summary>
        /// Read only by the parameterless BindSites. The second constructor sets it to 0 so it
        /// checks nothing.
        /// </summary>
        public int DefaultSiteID { get; set; }

        /// <summary>
        /// Holds the checked IDs as a comma list built by btnOK_Click. It is null before the first
        /// OK press.
        /// </summary>
        public string selectedSites { get; set; }

        /// <summary>
        /// The checked list's data source. List positions follow its order, and SetItemChecked
        /// indexes refer to those positions.
        /// </summary>
        public SiteCollection UserSites { get; set; }

        /// <summary>
        /// Starts as the constructor's physicallyAt value. It is replaced whenever the combo
        /// rebuild finds exactly one checked site, and again on a successful OK.
        /// </summary>
        public Tortara.Framework.WebAPI.Core.Shared.Site CurrentLocation { get; set; }

        #endregion
        #region Variables
        /// <summary>
        /// Suppresses the combo rebuild from chklstSites_SelectedIndexChanged while the
        /// constructors bind and pre-check items. Each constructor rebuilds the combo once itself
        /// and then clears this flag.
        /// </summary>
        private bool  isLoading = true;

        #endregion
        #region Constructor

        /// <summary>
        /// Pre-checks the site whose ID equals userDefaultSiteId, if any.
        /// </summary>
        public SiteSelection(SiteCollection userSites, int userDefaultSiteId, Site physicallyAt) 
        {
            // Must come first, because BindSites uses chklstSites and cboCurrentLocation, which
            // exist only after this call.
            this.InitializeComponent();
            this.UserSites = userSites;
            this.DefaultSiteID = userDefaultSiteId;
            this.CurrentLocation = physicallyAt;

            // Runs while isLoading is still true, because the field's initializer sets it.
            this.BindSites();

            // From here on, list selection changes rebuild the combo through the event handler.
            isLoading = false;
            this.BringToFront();
        }

        /// <summary>
        /// Pre-checks every site in currentSites and selects physicallyAt as the current location.
        /// </summary>
        public SiteSelection(SiteCollection userSites, SiteCollection currentSites, Site physicallyAt)
        {
            this.InitializeComponent();
            this.UserSites = userSites;
            // Zero here matches the "no default site" rule in the parameterless BindSites.
            this.DefaultSiteID = 0;
            this.CurrentLocation = physicallyAt;

            this.BindSites(currentSites);
            isLoading = false;
        }

        /// <summary>
        /// Example: UserSites IDs 1, 2, 3 and currentSites IDs 3, 1 check positions 2 and 0. The
        /// combo then lists sites 1 and 3 in list order, unlocked, with no selection until
        /// CurrentLocation is matched.
        /// </summary>
        private void BindSites(SiteCollection currentSites)
        {
            // Uses a distinct name so the call stack shows which overload failed.
            string CLASS_METHOD_NAME = "BindSitesCurrent";

            // The TortaraException catch must stay ahead of the general Exception catch, otherwise
            // framework exceptions would be wrapped a second time.
            try
            {
                // The items are the Site objects of UserSites themselves, so the casts to Site in
                // the loops below hold.
                this.chklstSites.DataSource = this.UserSites;
                this.chklstSites.DisplayMember = "Name";
                this.chklstSites.ValueMember = "ID";

                // A null currentSites leaves everything unchecked. The combo is then not bound at
                // all, so it keeps its designer state.
                if (currentSites != null)
                {
                    foreach (WebAPI.Core.Shared.Site s in currentSites)
                    {
                        // Reset for each outer site because the inner scan starts again at the
                        // first list item.
                        int i = 0;
                        // Sites are matched by ID, not by reference, because currentSites may hold
                        // different instances from UserSites. The index is counted by hand because
                        // SetItemChecked takes a position.
                        foreach (WebAPI.Core.Shared.Site si in this.chklstSites.Items)
                        {
                            if (si.ID == s.ID)
                            {
                                this.chklstSites.SetItemChecked(i, true);
                                // Only the first list item with a matching ID is checked.
                                break;
                            }
                            i++;
                        }
                    }
                    // With exactly one site checked, this call already replaces CurrentLocation
                    // with that site, so the next line reselects the same item and physicallyAt is
                    // dropped.
                    this.BindPhysicallyAtCombo();

                    // This is matched against the checked sites now in the combo. If physicallyAt
                    // is not among them, nothing is selected.
                    this.cboCurrentLocation.SelectedItem = this.CurrentLocation;
                }
            }
            catch (TortaraException ne)
            {
                // Framework exceptions get this frame pushed and are passed on. Any other
                // exception is wrapped so callers see only TortaraException.
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD_NAME, sqle);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD_NAME, exc);
            }
        }


        /// <summary>
        /// Example: DefaultSiteID 5 with list IDs 2, 5, 9 checks position 1. The combo then holds
        /// that one site, selected and locked, and CurrentLocation becomes that site. If no ID
        /// matches, nothing is checked and CurrentLocation keeps physicallyAt.
        /// </summary>
        private void BindSites()
        {
            string CLASS_METHOD_NAME = "BindSites";

            try
            {
                this.chklstSites.DataSource = this.UserSites;
                this.chklstSites.DisplayMember = "Name";
                this.chklstSites.ValueMember = "ID";

                // Zero or a negative ID means no site is pre-checked.
                if (DefaultSiteID > 0)
                {
                    int i = 0;
                    foreach (WebAPI.Core.Shared.Site s in this.chklstSites.Items)
                    {
                        if (s.ID == DefaultSiteID)
                        {
                            this.chklstSites.SetItemChecked(i, true);
                            break;
                        }
                        i++;
                    }
                }

                // Runs even when nothing was pre-checked, which clears any items in the combo,
                // unlike the other overload.
                this.BindPhysicallyAtCombo();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD_NAME, sqle);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD_NAME, exc);
            }
        }

        #endregion
        #region Event Handlers

        private void btnOK_Click(object sender, EventArgs e)
        {
            string CLASS_METHOD_NAME = "btnOK_Click";

            try
            {
                // A fresh collection on each press keeps repeated OK attempts from piling up sites
                // from earlier attempts.
                this.ActiveSites = new SiteCollection();
                this.selectedSites = null;
                foreach (Site s in this.chklstSites.CheckedItems)
                {
                    this.ActiveSites.Add(new Site(s));
                    // Builds a comma list with a trailing comma. For example, checked IDs 3 and 7
                    // give "3,7,". It stays null when nothing is checked.
                    this.selectedSites = this.selectedSites + s.ID.ToString() + ",";
                }

                // The dialog stays open because DialogResult is not set. ActiveSites and
                // selectedSites have already been rebuilt, so they hold this attempt's values.
                if( this.cboCurrentLocation.SelectedIndex < 0 && this.chklstSites.CheckedItems.Count > 1) 
                {
                    // Only reachable when two or more sites are checked. With one checked site,
                    // the rebuild has already selected it.
                    MessageBox.Show("You have selected more than one site." + Environment.NewLine+ " You must select which site you are physically at below.");
                    return;
                }
                // If no site is checked, SelectedItem is null. The dialog still closes with OK, an
                // empty ActiveSites and a null CurrentLocation.
                this.ActiveSites.CurrentLocation = ((Tortara.Framework.WebAPI.Core.Shared.Site)this.cboCurrentLocation.SelectedItem);
                this.CurrentLocation = ((Tortara.Framework.WebAPI.Core.Shared.Site)this.cboCurrentLocation.SelectedItem);

                // Setting DialogResult on a modal form closes it, and the caller's ShowDialog then
                // returns OK.
                DialogResult = DialogResult.OK;
            }
            catch (TortaraException ne)
            {
                // Handlers show the error here instead of throwing, since nothing above an event
                // handler would catch it.
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD_NAME, sqle));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// The designer also gives btnCancel DialogResult.Cancel, so the button closes the dialog
        /// on its own. ActiveSites is left as it was, which is null if OK was never accepted.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            string CLASS_METHOD_NAME = "btnSelectAll_Click";

            try
            {
                // SetItemChecked does not raise SelectedIndexChanged, so the combo is rebuilt
                // explicitly below.
                for (int i = 0; i < this.chklstSites.Items.Count; i++)
                {
                        // Checking every item means two or more sites are checked whenever the
                        // list has more than one item.
                        this.chklstSites.SetItemChecked(i, true);
                }

                // With more than one site, the rebuild clears any earlier location choice and
                // unlocks the combo, so the user has to pick again.
                this.BindPhysicallyAtCombo();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD_NAME, sqle));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// After this, the combo is empty but keeps its Enabled state, and CurrentLocation keeps
        /// its last value until OK sets it to null.
        /// </summary>
        private void btnUnselect_Click(object sender, EventArgs e)
        {
            string CLASS_METHOD_NAME = "btnUnselect_Click";

            try
            {
                for (int i = 0; i < this.chklstSites.Items.Count; i++)
                {
                    this.chklstSites.SetItemChecked(i, false);
                }

                this.BindPhysicallyAtCombo();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD_NAME, sqle));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// With CheckOnClick, clicking an item changes both its selection and its check state. That
        /// lets this event drive the combo rebuild for user clicks.
        /// </summary>
        private void chklstSites_SelectedIndexChanged(object sender, EventArgs e)
        {
            string CLASS_METHOD_NAME = "chklstSites_SelectedIndexChanged";

            try
            {
                // Skips the rebuild while a constructor is still binding, since each constructor
                // rebuilds the combo once itself.
                if (!this.isLoading)
                {
                    this.BindPhysicallyAtCombo();
                }

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD_NAME, sqle));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// The space bar toggles the check of the selected item without changing the selection,
        /// so the combo is rebuilt here as well.
        /// </summary>
        private void chklstSites_KeyUp(object sender, KeyEventArgs e)
        {
            // Handled on KeyUp, so the list's check state has already been toggled when
            // CheckedItems is read.
            if (e.KeyCode == Keys.Space)
            {
                // The KeyEventArgs is passed on as plain EventArgs. The handler reads neither
                // sender nor args.
                this.chklstSites_SelectedIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// Refills the location combo from the checked sites. It runs after every change to the
        /// checks, so the combo only ever offers checked sites.
        /// </summary>
        private void BindPhysicallyAtCombo()
        {
            string CLASS_METHOD_NAME = "BindPhysicallyAtCombo";

            try
            {
                // The combo is filled through Items, not a DataSource, so DisplayMember alone
                // gives each site's shown text. The items are the same objects as in the checked
                // list.
                this.cboCurrentLocation.Items.Clear();
                this.cboCurrentLocation.DisplayMember = "Name";
                this.cboCurrentLocation.ValueMember = "ID";

                // With nothing checked the combo stays empty and CurrentLocation keeps its
                // previous value.
                if (this.chklstSites.CheckedItems.Count > 0)
                {
                    foreach (Site s in this.chklstSites.CheckedItems)
                    {
                        this.cboCurrentLocation.Items.Add(s);
                    }
                    // With one checked site there is nothing to choose, so it is selected and
                    // locked, and CurrentLocation is updated at once.
                    if (this.chklstSites.CheckedItems.Count == 1)
                    {
                        this.cboCurrentLocation.SelectedIndex = 0;
                        // This is the only place outside OK where CurrentLocation changes after
                        // construction.
                        CurrentLocation = ((Tortara.Framework.WebAPI.Core.Shared.Site)this.cboCurrentLocation.SelectedItem);
                        this.cboCurrentLocation.Enabled = false;
                    }
                    else
                    {
                        // With several sites checked, any earlier choice is dropped because the
                        // list was rebuilt. The user must pick again, and btnOK_Click refuses to
                        // close until they do.
                        this.cboCurrentLocation.SelectedIndex = -1;
                        // Unlocking is needed because a previous single-site rebuild, or the
                        // designer default, leaves the combo disabled.
                        this.cboCurrentLocation.Enabled = true;
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD_NAME, sqle);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD_NAME, exc);
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, if one was created, before the base form releases its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the controls and wires the four button Click handlers plus the list's
        /// SelectedIndexChanged and KeyUp handlers. CheckOnClick is on. The combo is a drop-down
        /// list that starts disabled, so only sites it lists can be chosen.
        /// </summary>
        void InitializeComponent()
        {
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            this.btnUnselect = new Tortara.Framework.Controls.NButton();
            this.btnSelectAll = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnOK = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.cboCurrentLocation = new Framework.Controls.NStandardCombo();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.chklstSites = new System.Windows.Forms.CheckedListBox();
            this.lblText = new Tortara.Framework.Controls.NLabel();
            this.pnlDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUnselect
            // 
            this.btnUnselect.AssociatedLabel = null;
            this.btnUnselect.AssociatedMenuName = null;
            this.btnUnselect.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnUnselect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUnselect.Location = new System.Drawing.Point(96, 234);
            this.btnUnselect.Name = "btnUnselect";
            this.btnUnselect.Required = false;
            this.btnUnselect.Size = new System.Drawing.Size(75, 23);
            this.btnUnselect.TabIndex = 12;
            this.btnUnselect.Text = "Unselect All";
            this.btnUnselect.UseVisualStyleBackColor = true;
            this.btnUnselect.Click += new System.EventHandler(this.btnUnselect_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.AssociatedLabel = null;
            this.btnSelectAll.AssociatedMenuName = null;
            this.btnSelectAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelectAll.Location = new System.Drawing.Point(15, 234);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Required = false;
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 11;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(349, 234);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AssociatedLabel = null;
            this.btnOK.AssociatedMenuName = null;
            this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(268, 234);
            this.btnOK.Name = "btnOK";
            this.btnOK.Required = false;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.cboCurrentLocation);
            this.pnlDetails.Controls.Add(this.nLabel1);
            this.pnlDetails.Controls.Add(this.chklstSites);
            this.pnlDetails.Controls.Add(this.lblText);
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = (PureComponents.NicePanel.ImageClipArt)31;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(12, 12);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(412, 216);
            this.pnlDetails.Style.ContainerStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            this.pnlDetails.Style.ContainerStyle.BaseColor = System.Drawing.Color.Transparent;
            this.pnlDetails.Style.ContainerStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.pnlDetails.Style.ContainerStyle.BorderStyle = PureComponents.NicePanel.BorderStyle.Custom;
            this.pnlDetails.Style.ContainerStyle.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            this.pnlDetails.Style.ContainerStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            this.pnlDetails.Style.ContainerStyle.FillStyle = PureComponents.NicePanel.FillStyle.Vertical;
            this.pnlDetails.Style.ContainerStyle.FlashItemBackColor = System.Drawing.Color.Red;
            this.pnlDetails.Style.ContainerStyle.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.pnlDetails.Style.ContainerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlDetails.Style.ContainerStyle.ForeColor = System.Drawing.Color.Black;
            this.pnlDetails.Style.ContainerStyle.Shape = PureComponents.NicePanel.Shape.Square;
            this.pnlDetails.Style.FooterStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            this.pnlDetails.Style.FooterStyle.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            this.pnlDetails.Style.FooterStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            this.pnlDetails.Style.FooterStyle.FillStyle = PureComponents.NicePanel.FillStyle.Centered;
            this.pnlDetails.Style.FooterStyle.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            this.pnlDetails.Style.FooterStyle.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            this.pnlDetails.Style.FooterStyle.FlashForeColor = System.Drawing.Color.White;
            this.pnlDetails.Style.FooterStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.pnlDetails.Style.FooterStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            this.pnlDetails.Style.FooterStyle.Size = PureComponents.NicePanel.PanelHeaderSize.ExtraSmall;
            this.pnlDetails.Style.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            this.pnlDetails.Style.HeaderStyle.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            this.pnlDetails.Style.HeaderStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            this.pnlDetails.Style.HeaderStyle.FillStyle = PureComponents.NicePanel.FillStyle.Vertical;
            this.pnlDetails.Style.HeaderStyle.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            this.pnlDetails.Style.HeaderStyle.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            this.pnlDetails.Style.HeaderStyle.FlashForeColor = System.Drawing.Color.White;
            this.pnlDetails.Style.HeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.pnlDetails.Style.HeaderStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            this.pnlDetails.Style.HeaderStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            this.pnlDetails.TabIndex = 8;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // cboCurrentLocation
            // 
            this.cboCurrentLocation.AssociatedLabel = null;
            this.cboCurrentLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCurrentLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCurrentLocation.Enabled = false;
            this.cboCurrentLocation.FormattingEnabled = true;
            this.cboCurrentLocation.IsDirty = false;
            this.cboCurrentLocation.Location = new System.Drawing.Point(90, 190);
            this.cboCurrentLocation.Name = "cboPhysicallyAt";
            this.cboCurrentLocation.Required = false;
            this.cboCurrentLocation.Size = new System.Drawing.Size(319, 21);
            this.cboCurrentLocation.TabIndex = 4;
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(4, 193);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(88, 13);
            this.nLabel1.TabIndex = 3;
            this.nLabel1.Text = "Current Location:";
            // 
            // chklstSites
            // 
            this.chklstSites.CheckOnClick = true;
            this.chklstSites.ColumnWidth = 400;
            this.chklstSites.FormattingEnabled = true;
            this.chklstSites.Location = new System.Drawing.Point(3, 17);
            this.chklstSites.Name = "chklstSites";
            this.chklstSites.Size = new System.Drawing.Size(406, 169);
            this.chklstSites.TabIndex = 2;
            this.chklstSites.SelectedIndexChanged += new System.EventHandler(this.chklstSites_SelectedIndexChanged);
            this.chklstSites.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chklstSites_KeyUp);
            // 
            // lblText
            // 
            this.lblText.AssociatedLabel = null;
            this.lblText.AutoSize = true;
            this.lblText.IsDataLabel = false;
            this.lblText.Location = new System.Drawing.Point(16, 1);
            this.lblText.Name = "lblText";
            this.lblText.Required = false;
            this.lblText.Size = new System.Drawing.Size(163, 13);
            this.lblText.TabIndex = 1;
            this.lblText.Text = "Select the sites you wish to view.";
            // 
            // SiteSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 262);
            this.Controls.Add(this.btnUnselect);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SiteSelection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Site Selection";
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Controls
        protected Controls.NNicePanel pnlDetails;
        private Controls.NLabel lblText;
        private Controls.NButton btnOK;
        private Controls.NButton btnCancel;
        /// <summary>
        /// Its items are Site instances from UserSites, and its checked subset is the dialog's
        /// working selection.
        /// </summary>
        private CheckedListBox chklstSites;
        private Controls.NButton btnSelectAll;
        private Controls.NButton btnUnselect;
        /// <summary>
        /// Holds only the currently checked sites and is refilled by BindPhysicallyAtCombo after
        /// each change.
        /// </summary>
        private Controls.NStandardCombo cboCurrentLocation;
        private Controls.NLabel nLabel1;
        /// <summary>
        /// Variable designeur requise.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
    }

}

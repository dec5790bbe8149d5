/*
 * Shows one record of a generic property tree on a single form, with no grid, and lets the user
 * save or delete it. Display reads the root type ID, the item ID and an optional parent control
 * type name. InitForm then fetches the root type and a property tree from
 * GenericPropertyServiceWrapper, builds a GenericPropertyPanel inside the group box, and sets the
 * Save and Delete buttons from the mode and security permissions. Save and Delete call the service
 * and then rebuild the panel and the buttons. RefreshScreen rebuilds them when the form is patient
 * aware and a patient refresh is pending. The IDs, mode and parent type are kept in fields so that
 * each rebuild repeats the same query.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.Integration;
using Solsalio.Controls;
using Tortara.Framework.WebAPI.Client;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Extensions;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.GenericScreens;

namespace Solsalio.Client
{
    public class GenericScreenNoGrid : PriroNixChildDoc, ISolsalioForm
    {
        private const string CLASS_NAME = "GenericScreenNoGrid";
       
        /// <summary>
        /// Drives which buttons SetButtonState shows. enuView is the enum default, so a form whose
        /// item ID argument was null keeps that mode unless it was set earlier.
        /// </summary>
        private enum Mode {enuView, enuNew, enuEdit };        

        /// <summary>
        /// Set by Display from the item ID (0 gives enuNew, anything else enuEdit), moved from
        /// enuNew to enuEdit after a successful save, and set to enuNew after a delete.
        /// </summary>
        private Mode currentMode;
        
        /// <summary>
        /// True while Display runs, so that RefreshScreen does not rebuild the panel in the middle
        /// of the initial load.
        /// </summary>
        private bool isLoading = false;

        /// <summary>
        /// Root type ID from the first Display argument; every service call on this form passes it.
        /// </summary>
        private int CommonPropertyRootTypeID;

        /// <summary>
        /// ID of the record being shown; 0 means a new record with an empty property tree. SaveData
        /// replaces it with the root ID the panel returns after a save.
        /// </summary>
        private int ItemIdentifierID;

        /// <summary>
        /// Parent control type kept from Display so that later rebuilds (refresh, save, delete)
        /// apply the same required-field preferences as the first load.
        /// </summary>
        private Type parentControlType;

        private NNicePanel nPnlTopButtons;
        private Button btnSave;
        private Button btnCancel;
        private NGroupBox ngrpMain;
        private GenericPropertyPanel pnlGen;
        private NLabel lblRequired;
        private NButton btnDelete;

      
        public GenericScreenNoGrid():base()
        {
            InitializeComponent();
        }

       
        #region Public Properties


        #endregion


        #region Public Methods

        /// <summary>
        /// Only rebuilds when no load is in progress and the base form reports that the screen is
        /// patient aware and needs a patient refresh. IsPatientAware comes from the root type
        /// fetched on the last rebuild.
        /// </summary>
        public override void RefreshScreen()
        {
            const string METHOD_NAME = "RefreshScreen";

            try
            {

                // Display sets this flag around InitForm, so a refresh raised during that call is
                // ignored.
                if (!isLoading)
                {

                    if (this.IsPatientAware && this.NeedsPatientRefresh)
                    {
                        RetrieveDataAndDisplay(parentControlType);
                    }

                }

            }
            catch (TortaraException ex)
            {
                // Library exceptions get this frame added to their call stack and are rethrown;
                // every other exception is wrapped in a TortaraException. The same pattern is used
                // throughout the form.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Expects arguments[0] to be the root type ID and arguments[1] the item ID; arguments[1]
        /// is read whenever arguments[0] is not null, so the array needs at least two entries. An
        /// optional arguments[2] names the parent control type.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            const string METHOD_NAME = "Display";
            Type parentControl = null;

            try
            {
                isLoading = true;
                
                if (arguments[0] != null)
                {
                    CommonPropertyRootTypeID = Convert.ToInt32(arguments[0]);

                    if (arguments[1] != null)
                    {
                        ItemIdentifierID = Convert.ToInt32(arguments[1]);
                        // For example, "0" gives a new, empty record with Save only, while "42"
                        // loads record 42 in edit mode with Save and Delete.
                        currentMode = ItemIdentifierID == 0 ? Mode.enuNew : Mode.enuEdit;
                    }
                    else
                    {
                        // After this message the method still goes on to InitForm, with the item
                        // ID and mode left as they were.
                        MessageBox.Show("No Item Identifier ID Defined");
                    }

                    if (arguments.Length > 2 && !string.IsNullOrWhiteSpace(arguments[2]))
                    {
                        // Type.GetType returns null for a name it cannot resolve, and a null
                        // parent type just skips the required-field preferences.
                        parentControl = Type.GetType(arguments[2]);
                    }
                   

                    // Stored before InitForm so that later rebuilds reuse the same parent type.
                    parentControlType = parentControl;
                    InitForm(parentControl);
                }
                else
                {
                    MessageBox.Show("No Property Root Type ID Defined");
                }
                // Cleared only when no exception is thrown; otherwise control jumps straight to
                // the catch blocks.
                isLoading = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

      
       
        #endregion

        #region Protected methods
        /// <summary>
        /// Passes a null parent type, so no preference-based required flags are applied.
        /// </summary>
        protected virtual void InitForm()
        {
            InitForm(null);
        }

        /// <summary>
        /// Builds the panel first, then sets the buttons, because the buttons depend on
        /// currentMode, which Display set before this call.
        /// </summary>
        protected virtual void InitForm(Type parentControl)
        {
           


            try
            {
               

                this.RetrieveDataAndDisplay(parentControl);

               
               
                SetButtonState();
                 
                
               



            }
            catch (Exception ex)
            {
                if (ex is TortaraException)
                {
                    ((TortaraException)ex).CallStack.Push(CLASS_NAME, "InitForm");
                }
                else
                {
                    ex = new TortaraException(String.Empty, CLASS_NAME, "InitForm", ex);

                }
                throw ex;

            }
        }
        #endregion

        #region Private Methods

      

        /// <summary>
        /// Cancel is enabled in every mode. View mode hides Save and Delete. New mode shows only
        /// Save, enabled by the save permission. Edit mode shows both, each enabled by its own
        /// permission.
        /// </summary>
        private void SetButtonState()
        {
            const string METHOD_NAME = "SetButtonState";


            try
            {
                switch (this.currentMode) 
	            {
                    case Mode.enuView:
                        this.btnCancel.Enabled = true;
                        this.btnDelete.Enabled = false;
                        this.btnSave.Enabled = false;

                        this.btnDelete.Visible = false;
                        this.btnSave.Visible = false;
			            break;

                    case Mode.enuNew:
                        this.btnCancel.Enabled = true;
                        this.btnDelete.Enabled = false;
                        // Visible but disabled when the user lacks save permission for this form's
                        // security object.
                        this.btnSave.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission((short) AccessTypeEnum.CanEdit, SecurityObjectID);

                        this.btnDelete.Visible = false;
                        this.btnSave.Visible = true;
			            break;

                    case Mode.enuEdit:
                        this.btnCancel.Enabled = true;

                        this.btnDelete.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)AccessTypeEnum.CanEdit, SecurityObjectID);


                        this.btnSave.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission((short) AccessTypeEnum.CanEdit, SecurityObjectID);

                        this.btnDelete.Visible = true;
                        this.btnSave.Visible = true;
  			            break;
	            }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }


        }

       
      
        /// <summary>
        /// Rebuilds the property panel from the service each time it is called, so it also serves
        /// as the reload after a save or delete.
        /// </summary>
        protected virtual void RetrieveDataAndDisplay(Type parentControl = null)
        {
            const string METHOD_NAME = "RetrieveDataAndDisplay";
            
            try
            {
                // The previous panel is removed before a new one is added, so repeated rebuilds do
                // not stack panels in the group box.
                if (pnlGen != null) this.ngrpMain.Controls.Remove(this.pnlGen);
                
                this.ngrpMain.Width = this.Width - 20;
                // CalcGroupPanelSize runs later in this method and sets the height again from
                // Height - 50, so that value is the one that stays.
                this.ngrpMain.Height = this.Height - 71;
                this.ngrpMain.Padding = new Padding(0, 15, 0, 10); // Giving some space to the lblRequired and form field to look nice.

                // Task.Run(...).Result blocks the UI thread until the call finishes. A failure
                // arrives as an AggregateException, which the general catch wraps.
                var rootType = Task.Run(() => GenericPropertyServiceWrapper.GetRootType(CommonPropertyRootTypeID)).Result;
               
                // Stored on the base form; RefreshScreen checks it before reloading for a patient
                // change.
                this.IsPatientAware = rootType.IsPatientAware;
               

                GenericPropertyTree propertyTree;
                // An item ID of 0 loads a blank tree for data entry; any other ID loads that
                // record's saved values.
                if (this.ItemIdentifierID == 0)
                {
                    propertyTree = Task.Run(() => GenericPropertyServiceWrapper.GetEmptyPropertyTree(CommonPropertyRootTypeID)).Result;
                }
                else
                {
                    propertyTree = Task.Run(() => GenericPropertyServiceWrapper.GetPropertyTree(ItemIdentifierID, CommonPropertyRootTypeID)).Result;
                }


                if (parentControl != null)
                {
                    var args = new GenericPropertyTreeArgs(rootType, rootType.GetPropertyTreePreferences(parentControl), parentControl);

                    // For each tree node that has a preference for this parent control, the node's
                    // IsRequired is set from the user's bool preference, but only if that
                    // preference exists. Nodes without a mapped preference keep the flag the
                    // service returned.
                    if (args.Preferences != null && args.Preferences.Any())
                    {
                        foreach (var node in propertyTree.Nodes)
                        {
                            if (args.ContainsPreference(node))
                            {
                                // GetValueOrDefault turns a null preference ID into 0 for the
                                // existence check; .Value below is reached only after that check
                                // passes.
                                if (((App)MainSDIForm.appObject).Preferences.HasPreference(args.GetPreferenceID(node).GetValueOrDefault()))
                                {
                                    node.IsRequired = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference(args.GetPreferenceID(node).Value);
                                }
                            }
                        }
                    }
                }
               

                // The panel gets the root ID, which it reports back through RootId after a save,
                // and the root property to select first.
                pnlGen = new GenericPropertyPanel(this.SdiParent)
                {
                    Width = ngrpMain.Width - 10,
                    PropertyTree = propertyTree,
                    Dock = DockStyle.Top,
                    RootId = ItemIdentifierID,
                    SelectedPropertyId = rootType.RootPropertyId
                };

                CalcGroupPanelSize();

                this.ngrpMain.Controls.Add(this.pnlGen);


              
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Sizes the group box from the form size and the panel from the group box. For a 791×494
        /// form this gives a group box of 771×444 and a panel 761 wide.
        /// </summary>
        private void CalcGroupPanelSize()
        {
            const string METHOD_NAME = "CalcGroupPanelSize";
            
            try
            {
                this.ngrpMain.Width = this.Width - 20;
                this.ngrpMain.Height = this.Height - 50;

                // The panel does not exist until the first rebuild, and resize events can fire
                // before that.
                if (pnlGen != null)
                {
                    pnlGen.Width = this.ngrpMain.Width - 10;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Lays out the styled container panel, the group box that holds the generated panel, the
        /// hidden required-field label and the three buttons. The buttons are anchored
        /// bottom-right, and the container's Resize event is wired to recompute sizes.
        /// </summary>
        private void InitializeComponent()
        {
            PureComponents.NicePanel.ContainerImage containerImage = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage footerImage = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle footerStyle = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle headerStyle = new PureComponents.NicePanel.PanelHeaderStyle();
            this.nPnlTopButtons = new NNicePanel();
            this.btnDelete = new NButton();
            this.lblRequired = new NLabel();
            this.ngrpMain = new NGroupBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.nPnlTopButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // nPnlTopButtons
            // 
            this.nPnlTopButtons.AssociatedLabel = null;
            this.nPnlTopButtons.BackColor = System.Drawing.Color.Transparent;
            this.nPnlTopButtons.CanGrowHorizontally = false;
            this.nPnlTopButtons.CanGrowVertically = false;
            containerImage.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage.Image = null;
            containerImage.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage.Transparency = 50;
            this.nPnlTopButtons.ContainerImage = containerImage;
            this.nPnlTopButtons.Controls.Add(this.btnDelete);
            this.nPnlTopButtons.Controls.Add(this.lblRequired);
            this.nPnlTopButtons.Controls.Add(this.ngrpMain);
            this.nPnlTopButtons.Controls.Add(this.btnSave);
            this.nPnlTopButtons.Controls.Add(this.btnCancel);
            this.nPnlTopButtons.Dock = DockStyle.Fill;
            this.nPnlTopButtons.FixedHeight = 0D;
            this.nPnlTopButtons.FixedWidth = 0D;
            footerImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            footerImage.Image = null;
            this.nPnlTopButtons.FooterImage = footerImage;
            this.nPnlTopButtons.FooterText = "";
            this.nPnlTopButtons.FooterVisible = false;
            this.nPnlTopButtons.ForeColor = System.Drawing.Color.Black;
            headerImage.ClipArt = PureComponents.NicePanel.ImageClipArt.Navigate;
            headerImage.Image = null;
            this.nPnlTopButtons.HeaderImage = headerImage;
            this.nPnlTopButtons.HeaderText = "";
            this.nPnlTopButtons.HeaderVisible = false;
            this.nPnlTopButtons.HeightFactor = 1D;
            this.nPnlTopButtons.IsExpanded = true;
            this.nPnlTopButtons.Location = new System.Drawing.Point(0, 0);
            this.nPnlTopButtons.Name = "nPnlTopButtons";
            this.nPnlTopButtons.OriginalFooterVisible = false;
            this.nPnlTopButtons.OriginalHeight = 0;
            this.nPnlTopButtons.Required = false;
            this.nPnlTopButtons.Size = new System.Drawing.Size(791, 494);
            containerStyle.BackColor = System.Drawing.Color.FromArgb(99, 117, 214);
            containerStyle.BaseColor = System.Drawing.Color.Transparent;
            containerStyle.BorderColor = System.Drawing.Color.FromArgb(1, 45, 150);
            containerStyle.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle.FadeColor = System.Drawing.Color.FromArgb(99, 117, 214);
            containerStyle.FillStyle = PureComponents.NicePanel.FillStyle.Flat;
            containerStyle.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle.FocusItemBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            containerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle.ForeColor = System.Drawing.Color.Black;
            containerStyle.Shape = PureComponents.NicePanel.Shape.Squared;
            panelStyle.ContainerStyle = containerStyle;
            footerStyle.BackColor = System.Drawing.Color.FromArgb(9, 42, 127);
            footerStyle.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            footerStyle.FadeColor = System.Drawing.Color.FromArgb(102, 145, 215);
            footerStyle.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalFading;
            footerStyle.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            footerStyle.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            footerStyle.FlashForeColor = System.Drawing.Color.White;
            footerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            footerStyle.ForeColor = System.Drawing.Color.FromArgb(169, 198, 237);
            footerStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle.FooterStyle = footerStyle;
            headerStyle.BackColor = System.Drawing.Color.FromArgb(102, 145, 215);
            headerStyle.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            headerStyle.FadeColor = System.Drawing.Color.FromArgb(9, 42, 127);
            headerStyle.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
            headerStyle.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            headerStyle.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            headerStyle.FlashForeColor = System.Drawing.Color.White;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            headerStyle.ForeColor = System.Drawing.Color.FromArgb(215, 230, 251);
            headerStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle.HeaderStyle = headerStyle;
            this.nPnlTopButtons.Style = panelStyle;
            this.nPnlTopButtons.TabIndex = 0;
            this.nPnlTopButtons.WidthFactor = 1D;
            this.nPnlTopButtons.Resize += new System.EventHandler(this.nPnlTopButtons_Resize);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = NButton.ButtonType.None;
            this.btnDelete.FlatStyle = FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(541, 462);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.AutoSize = true;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(15, 471);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(57, 13);
            this.lblRequired.TabIndex = 4;
            this.lblRequired.Text = "* Required";
            this.lblRequired.Visible = false;
            // 
            // ngrpMain
            // 
            this.ngrpMain.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.ngrpMain.AssociatedLabel = null;
            this.ngrpMain.CanGrowHorizontally = true;
            this.ngrpMain.CanGrowVertically = true;
            this.ngrpMain.FixedHeight = 0D;
            this.ngrpMain.FixedWidth = 0D;
            this.ngrpMain.HeightFactor = 1D;
            this.ngrpMain.Location = new System.Drawing.Point(15, 4);
            this.ngrpMain.Name = "ngrpMain";
            this.ngrpMain.Required = false;
            this.ngrpMain.Size = new System.Drawing.Size(763, 452);
            this.ngrpMain.TabIndex = 3;
            this.ngrpMain.TabStop = false;
            this.ngrpMain.WidthFactor = 1D;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(622, 462);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(703, 462);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // GenericScreenNoGrid
            // 
            this.AutoSize = true;
            this.Controls.Add(this.nPnlTopButtons);
            this.Name = "GenericScreenNoGrid";
            this.Size = new System.Drawing.Size(791, 494);
            this.nPnlTopButtons.ResumeLayout(false);
            this.nPnlTopButtons.PerformLayout();
            this.ResumeLayout(false);
        }
       
        #endregion

        #region Event Handlers

        /// <summary>
        /// Errors are shown to the user here instead of rethrown, because nothing above an event
        /// handler would catch them.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "button2_Click";
            
            try
            {
                SaveData();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Does nothing until a panel has been built. A failed save leaves the record, mode and
        /// buttons unchanged and only shows the required-field hint.
        /// </summary>
        private void SaveData()
        {
            const string METHOD_NAME = "SaveData";
            

            try
            {
                if (pnlGen != null)
                {
                    // The panel is given the patient currently selected in the main form before it
                    // saves.
                    pnlGen.CurrentPatientId = MainSDIForm.CurrentPatientID;
                    if (!pnlGen.Save())
                    {
                        this.lblRequired.Visible = true;
                        MessageBox.Show("One or more required fields are missing or invalid.  Update the highlighted fields and try again.", "Required Fields Missing.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        // After a successful save the form reloads from the service the root the
                        // save returned, so a new record saved from ID 0 is shown again by its ID.
                        ItemIdentifierID = pnlGen.RootId;
                        RetrieveDataAndDisplay(parentControlType);

                        // A record saved from new mode now has an ID, so the buttons move to edit
                        // mode and Delete is offered.
                        if (currentMode == Mode.enuNew)
                        {
                            this.currentMode = Mode.enuEdit;
                        }

                        SetButtonState();

                        // Hides the hint that a previous failed save may have shown.
                        this.lblRequired.Visible = false;

                        MessageBox.Show("Record saved successfully.");

                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Deletes only after the user answers Yes, then rebuilds the panel and switches the
        /// buttons to new-mode (Save only).
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnDelete_Click";
            
            try
            {
                if (pnlGen != null)
                {
                    if (MessageBox.Show("Are you sure you want to Delete this record?", "Delete this Record?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Blocks until the service delete completes, passing the current user's ID
                        // along with the record and root type IDs.
                        Task.Run(() => GenericPropertyServiceWrapper.DeleteRoot(this.ItemIdentifierID,CommonPropertyRootTypeID, ((App)MainSDIForm.appObject).UserID)).Wait();
                        currentMode = Mode.enuNew; 
                        RetrieveDataAndDisplay(parentControlType);
                        SetButtonState();
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Keeps the group box and the panel sized to the container whenever it resizes; errors are
        /// shown rather than thrown because this is a UI event.
        /// </summary>
        private void nPnlTopButtons_Resize(object sender, EventArgs e)
        {
            const string METHOD_NAME = "nPnlTopButtons_Resize";
            
            try
            {
                CalcGroupPanelSize();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion
    }

}

/*
 * Lets the user copy a signature object as a new record with a changed type, subtype or episode
 * dates. The object[] Display overload stores the source object in sigObject, and InitForm then
 * binds the type list, preselects the source's type and dates, and loads the subtypes for that
 * type. The isLoading flag keeps the type combo's change handler from refilling subtypes during
 * that load. On Save, validateDetails checks the date order and SaveData writes the edited values
 * through SignatureObjectServiceWrapper.SaveObject. When a positive id comes back, it asks
 * CloneDetails to copy details from the original id, and then the hosting form is closed. Helper
 * methods push their name onto a TortaraException call stack and rethrow, while the two click
 * handlers end the chain by showing the error through Error.Show.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.DigitalSigning;
using Tortara.Framework.WebAPI.Shared.DigitalSigning;
using Tortara.Framework.WebAPI.Shared.DigitalSigning.DTOs;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// The screen sits inside a parent form, and both the Save and Cancel handlers finish by
    /// closing ParentForm.
    /// </summary>
    public class SignatureObjectCopy : MethCenteredSDIChildDoc, ISolsalioForm
    {
        protected NPanel pnlEnterCancel;
        protected NLabel lblRequired;
        protected NButton btnSave;
        protected NNicePanel pnlDetails;
        private NGroupBox nGroupBox1;
        private NStandardCombo cboObjectSubtype;
        private NLabel lblObjectSubtype;
        private NLabel lblObjectType;
        private NStandardCombo cboObjectType;
        private NLabel lblEpisodeTo;
        private NLabel lblEpisodeFrom;
        private NJanusCalendar dteEpisodeTo;
        private NJanusCalendar dteEpisodeFrom;
        protected NButton btnCancel;

        /// <summary>
        /// Each method pushes this label with its own name onto a TortaraException call stack, so
        /// errors from this screen are reported under it.
        /// </summary>
        private string CLASS_NAME = "SignatureDetailSetup";
        /// <summary>
        /// The flag starts true, so a type change raised before InitForm finishes skips the subtype
        /// refill. InitForm clears it only once loading completes.
        /// </summary>
        private bool isLoading = true;
        private bool editLock = true;

        /// <summary>
        /// SaveData changes fields on this same instance, so after a save it holds the edited
        /// values with object_id set to 0.
        /// </summary>
        private SignatureObject sigObject;

        public SignatureObjectCopy() : base()
        {
            // This builds the controls and wires the Save, Cancel and type-change handlers. No
            // data is loaded until Display runs.
            InitializeComponent();
        }
 
        /// <summary>
        /// The body is empty, so a refresh request from the host leaves the screen as it is.
        /// </summary>
        public override void RefreshScreen()
        {
        }

        public override void Display(params object[] arguments)
        {
            string METHOD = "Display";
            try
            {
                // The first argument must be the SignatureObject being copied. Every later step
                // reads its type, dates and id from this field.
                sigObject = (SignatureObject)arguments[0];

                InitForm();
            }
            catch (TortaraException ne)
            {
                // A TortaraException only gains this frame on its call stack and is rethrown. SQL
                // and other exceptions are wrapped in a new TortaraException with an empty message
                // plus class and method, so callers see a single exception type.
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            sqlException);

            }
            catch (System.Exception exception)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            exception);

            }
        }

        public override void Display(params string[] arguments)
        {
            string METHOD = "Display";
            try
            {
                // This overload stores no source object. InitForm still reads sigObject through
                // LoadListsAndCombos, so sigObject must already be set.
                InitForm();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            sqlException);

            }
            catch (System.Exception exception)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            exception);

            }
        }

        private void InitForm()
        {
            string METHOD = "InitForm";
            try
            {
                // While this flag is set, cboObjectType_SelectedIndexChanged skips its subtype
                // refill. Binding and preselecting the type raise that event, and
                // LoadListsAndCombos fills the subtypes itself once the type is set.
                isLoading = true;

                LoadListsAndCombos();

                // If LoadListsAndCombos throws, this line is not reached and the flag stays true,
                // so later type changes skip the subtype refill.
                isLoading = false;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            sqlException);

            }
            catch (System.Exception exception)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            exception);

            }
        }

        private void LoadListsAndCombos()
        {
            string METHOD = "LoadListsAndCombos";
            try
            {
                ((App)MainSDIForm.appObject).CodeTables.BindComboBox(new CodeTableItemCollection(), cboObjectType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctSignatureObjectTypes, true, false);
                // The copy starts with the original's type and episode dates, so the user only
                // changes what should differ.
                cboObjectType.SelectedValue = sigObject.object_type_id;
                dteEpisodeFrom.BindableValue = sigObject.episode_start_date;
                dteEpisodeTo.BindableValue = sigObject.episode_end_date;

                // This runs after the type is selected, because the subtype query is keyed on the
                // selected type id.
                fillObjectSubtype();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            sqlException);

            }
            catch (System.Exception exception)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            exception);

            }
        }

        /// <summary>
        /// Reloads the subtype list for the currently selected object type.
        /// </summary>
        private void fillObjectSubtype()
        {
            string METHOD = "fillObjectSubtype";
            try
            {
                // The single parameter is the selected type id, passed to the stored procedure
                // named below.
                object[] pArrayParams = new object[1];
                // The cast needs a selected type. If SelectedValue is null the unboxing throws,
                // and the exception is wrapped below.
                pArrayParams[0] = (int)cboObjectType.SelectedValue;

                // SaveData unboxes the subtype's SelectedValue as int, so the value column named
                // here must come back as an int.
                CommonMethods.FillBoundCombo(cboObjectSubtype,
                    MainSDIForm.Server,
                    "common_signature_object_subtypes_retrieve_p",
                    "description",
                    "id",
                    false,
                    pArrayParams);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            sqlException);

            }
            catch (System.Exception exception)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            exception);

            }
        }

        /// <summary>
        /// Saves the edited values as a new record, then asks the service to clone the original's
        /// signature details onto it. Returns true only when the service hands back a positive
        /// object id.
        /// </summary>
        private bool SaveData()
        {
            string METHOD = "SaveData";
            // The flag becomes true only on the path that reaches the clone call, so every other
            // normal return gives false.
            bool isSaved = false;
            try
            {
                SignatureObject newSignatureObject = new SignatureObject();
                // The original id is kept before object_id is zeroed below, because CloneDetails
                // needs it to find the details to copy.
                int originalObjectId = sigObject.object_id;

                // From here on, the changes below are made to the object referenced by sigObject.
                newSignatureObject = sigObject;

                // Both casts unbox SelectedValue. An empty type or subtype selection makes them
                // throw, and the general handler wraps that so btnSave_Click can show it.
                newSignatureObject.object_type_id = (int)cboObjectType.SelectedValue;
                newSignatureObject.object_subtype_id = (int)cboObjectSubtype.SelectedValue;
                // The From date is read through Value, and InitializeComponent marks this control
                // Required.
                newSignatureObject.episode_start_date = dteEpisodeFrom.Value;
                // The end date is taken from BindableValue rather than Value, so a cleared To date
                // is carried as the control's bound empty value.
                newSignatureObject.episode_end_date = dteEpisodeTo.BindableValue;

                // An object_id of 0 is what makes SaveObject treat this as a new record rather
                // than an update of the original.
                newSignatureObject.object_id = 0;

                // The call runs on a thread-pool task and blocks on Result. Any service failure
                // surfaces here wrapped in an AggregateException and is caught by the general
                // handler.
                newSignatureObject = Task.Run(async () =>
                {
                    // Awaiting inside Task.Run lets the continuation resume on a thread-pool
                    // thread. Because of that, blocking the UI thread on Result does not wait on
                    // the UI thread itself.
                    return await SignatureObjectServiceWrapper.SaveObject(newSignatureObject);
                }).Result;

                // A positive id means the service created the record. Any other id skips the
                // clone, and the method returns false.
                if (newSignatureObject.object_id > 0)
                {
                    // The clone's returned value is not read. Wait blocks until the call completes
                    // and rethrows, wrapped in an AggregateException, anything the call throws.
                    Task.Run(async () =>
                    {
                        // The DTO pairs the source id with the newly saved object, so the details
                        // go from the original to the copy.
                        return await SignatureObjectServiceWrapper.CloneDetails(new SignatureObjectDTO()
                        {
                            OriginalObjectID = originalObjectId,
                            SignatureObject = newSignatureObject,
                        });
                    }).Wait();

                    // This is set only after CloneDetails returns, so an exception from the clone
                    // leaves through the catch blocks and never reaches this line.
                    isSaved = true;
                }

                return isSaved;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            sqlException);

            }
            catch (System.Exception exception)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            exception);

            }
        }

        /// <summary>
        /// Resets the label colours in the details panel and hides the required-fields hint. It
        /// always returns true.
        /// </summary>
        private bool ValidateDetails()
        {
            string METHOD = "ValidateDetails";

            try
            {
                CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                lblRequired.Visible = false;

                return true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            sqlException);

            }
            catch (System.Exception exception)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            exception);

            }
        }

        /// <summary>
        /// Besides layout, this wires btnSave, btnCancel and the type combo's SelectedIndexChanged
        /// to the handlers below. It marks the type, subtype and From date controls Required, and
        /// links each input to the label that validateDetails can recolour.
        /// </summary>
        private void InitializeComponent()
        {
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
            this.lblEpisodeTo = new Tortara.Framework.Controls.NLabel();
            this.lblEpisodeFrom = new Tortara.Framework.Controls.NLabel();
            this.dteEpisodeTo = new Tortara.Framework.Controls.NJanusCalendar();
            this.dteEpisodeFrom = new Tortara.Framework.Controls.NJanusCalendar();
            this.cboObjectSubtype = new Tortara.Framework.Controls.NStandardCombo();
            this.lblObjectSubtype = new Tortara.Framework.Controls.NLabel();
            this.lblObjectType = new Tortara.Framework.Controls.NLabel();
            this.cboObjectType = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlMain.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.nGroupBox1.SuspendLayout();
            this.SuspendLayout();

            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Size = new System.Drawing.Size(1, 205);

            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Location = new System.Drawing.Point(353, 1);
            this.pnlRightSizable.Size = new System.Drawing.Size(2, 205);

            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.pnlMain.Size = new System.Drawing.Size(352, 205);

            // 
            // pnlTopSizable
            // 
            this.pnlTopSizable.Size = new System.Drawing.Size(355, 1);

            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 206);
            this.pnlBottomSizable.Size = new System.Drawing.Size(355, 1);

            // 
            // pnlEnterCancel
            // 
            this.pnlEnterCancel.AssociatedLabel = null;
            this.pnlEnterCancel.BackColor = System.Drawing.Color.Transparent;
            this.pnlEnterCancel.CanGrowHorizontally = true;
            this.pnlEnterCancel.CanGrowVertically = false;
            this.pnlEnterCancel.Controls.Add(this.lblRequired);
            this.pnlEnterCancel.Controls.Add(this.btnSave);
            this.pnlEnterCancel.Controls.Add(this.btnCancel);
            this.pnlEnterCancel.FixedHeight = 0D;
            this.pnlEnterCancel.FixedWidth = 0D;
            this.pnlEnterCancel.HeightFactor = 1D;
            this.pnlEnterCancel.Location = new System.Drawing.Point(20, 156);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(319, 41);
            this.pnlEnterCancel.TabIndex = 3;
            this.pnlEnterCancel.WidthFactor = 1D;

            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(0, 16);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 15;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;

            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Enter;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(164, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);

            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(244, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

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
            this.pnlDetails.Controls.Add(this.nGroupBox1);
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Settings;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 2);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(338, 152);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 5;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;

            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.lblEpisodeTo);
            this.nGroupBox1.Controls.Add(this.lblEpisodeFrom);
            this.nGroupBox1.Controls.Add(this.dteEpisodeTo);
            this.nGroupBox1.Controls.Add(this.dteEpisodeFrom);
            this.nGroupBox1.Controls.Add(this.cboObjectSubtype);
            this.nGroupBox1.Controls.Add(this.lblObjectSubtype);
            this.nGroupBox1.Controls.Add(this.lblObjectType);
            this.nGroupBox1.Controls.Add(this.cboObjectType);
            this.nGroupBox1.FixedHeight = 0D;
            this.nGroupBox1.FixedWidth = 0D;
            this.nGroupBox1.HeightFactor = 1D;
            this.nGroupBox1.Location = new System.Drawing.Point(12, 2);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new System.Drawing.Size(307, 137);
            this.nGroupBox1.TabIndex = 0;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.Text = "Properties:";
            this.nGroupBox1.WidthFactor = 1D;

            // 
            // lblEpisodeTo
            // 
            this.lblEpisodeTo.AssociatedLabel = null;
            this.lblEpisodeTo.AutoSize = true;
            this.lblEpisodeTo.IsDataLabel = false;
            this.lblEpisodeTo.Location = new System.Drawing.Point(15, 106);
            this.lblEpisodeTo.Name = "lblEpisodeTo";
            this.lblEpisodeTo.Required = false;
            this.lblEpisodeTo.Size = new System.Drawing.Size(64, 13);
            this.lblEpisodeTo.TabIndex = 86;
            this.lblEpisodeTo.Text = "Episode To:";

            // 
            // lblEpisodeFrom
            // 
            this.lblEpisodeFrom.AssociatedLabel = null;
            this.lblEpisodeFrom.AutoSize = true;
            this.lblEpisodeFrom.IsDataLabel = false;
            this.lblEpisodeFrom.Location = new System.Drawing.Point(15, 77);
            this.lblEpisodeFrom.Name = "lblEpisodeFrom";
            this.lblEpisodeFrom.Required = false;
            this.lblEpisodeFrom.Size = new System.Drawing.Size(74, 13);
            this.lblEpisodeFrom.TabIndex = 85;
            this.lblEpisodeFrom.Text = "Episode From:";

            // 
            // dteEpisodeTo
            // 
            this.dteEpisodeTo.AssociatedLabel = this.lblEpisodeTo;
            this.dteEpisodeTo.BindableValue = new System.DateTime(2013, 2, 12, 0, 0, 0, 0);
            this.dteEpisodeTo.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteEpisodeTo.DropDownCalendar.Name = "";
            this.dteEpisodeTo.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteEpisodeTo.DropDownCalendar.TabIndex = 0;
            this.dteEpisodeTo.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Normal;
            this.dteEpisodeTo.IsDirty = false;
            this.dteEpisodeTo.Location = new System.Drawing.Point(116, 105);
            this.dteEpisodeTo.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEpisodeTo.Name = "dteEpisodeTo";
            this.dteEpisodeTo.Nullable = true;
            this.dteEpisodeTo.Required = false;
            this.dteEpisodeTo.ShowNullButton = true;
            this.dteEpisodeTo.Size = new System.Drawing.Size(95, 20);
            this.dteEpisodeTo.TabIndex = 4;
            this.dteEpisodeTo.Value = new System.DateTime(2013, 2, 12, 0, 0, 0, 0);

            // 
            // dteEpisodeFrom
            // 
            this.dteEpisodeFrom.AssociatedLabel = this.lblEpisodeFrom;
            this.dteEpisodeFrom.BindableValue = new System.DateTime(2013, 2, 12, 0, 0, 0, 0);
            this.dteEpisodeFrom.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteEpisodeFrom.DropDownCalendar.Name = "";
            this.dteEpisodeFrom.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteEpisodeFrom.DropDownCalendar.TabIndex = 0;
            this.dteEpisodeFrom.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Normal;
            this.dteEpisodeFrom.IsDirty = false;
            this.dteEpisodeFrom.Location = new System.Drawing.Point(116, 74);
            this.dteEpisodeFrom.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEpisodeFrom.Name = "dteEpisodeFrom";
            this.dteEpisodeFrom.Nullable = true;
            this.dteEpisodeFrom.Required = true;
            this.dteEpisodeFrom.Size = new System.Drawing.Size(95, 20);
            this.dteEpisodeFrom.TabIndex = 3;
            this.dteEpisodeFrom.Value = new System.DateTime(2013, 2, 12, 0, 0, 0, 0);

            // 
            // cboObjectSubtype
            // 
            this.cboObjectSubtype.AssociatedLabel = this.lblObjectSubtype;
            this.cboObjectSubtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboObjectSubtype.FormattingEnabled = true;
            this.cboObjectSubtype.IsDirty = false;
            this.cboObjectSubtype.Location = new System.Drawing.Point(116, 43);
            this.cboObjectSubtype.Name = "cboObjectSubtype";
            this.cboObjectSubtype.Required = true;
            this.cboObjectSubtype.Size = new System.Drawing.Size(172, 21);
            this.cboObjectSubtype.TabIndex = 2;

            // 
            // lblObjectSubtype
            // 
            this.lblObjectSubtype.AssociatedLabel = null;
            this.lblObjectSubtype.IsDataLabel = false;
            this.lblObjectSubtype.Location = new System.Drawing.Point(15, 45);
            this.lblObjectSubtype.Name = "lblObjectSubtype";
            this.lblObjectSubtype.Required = false;
            this.lblObjectSubtype.Size = new System.Drawing.Size(134, 18);
            this.lblObjectSubtype.TabIndex = 67;
            this.lblObjectSubtype.Text = "Object Subtype:";

            // 
            // lblObjectType
            // 
            this.lblObjectType.AssociatedLabel = null;
            this.lblObjectType.IsDataLabel = false;
            this.lblObjectType.Location = new System.Drawing.Point(15, 17);
            this.lblObjectType.Name = "lblObjectType";
            this.lblObjectType.Required = false;
            this.lblObjectType.Size = new System.Drawing.Size(74, 21);
            this.lblObjectType.TabIndex = 65;
            this.lblObjectType.Text = "Object Type:";

            // 
            // cboObjectType
            // 
            this.cboObjectType.AssociatedLabel = this.lblObjectType;
            this.cboObjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboObjectType.FormattingEnabled = true;
            this.cboObjectType.IsDirty = false;
            this.cboObjectType.Location = new System.Drawing.Point(116, 16);
            this.cboObjectType.Name = "cboObjectType";
            this.cboObjectType.Required = true;
            this.cboObjectType.Size = new System.Drawing.Size(172, 21);
            this.cboObjectType.TabIndex = 1;
            this.cboObjectType.SelectedIndexChanged += new System.EventHandler(this.cboObjectType_SelectedIndexChanged);

            // 
            // SignatureObjectCopy
            // 
            this.Name = "SignatureObjectCopy";
            this.Size = new System.Drawing.Size(355, 207);

            this.pnlMain.ResumeLayout(false);
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.nGroupBox1.ResumeLayout(false);
            this.nGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The click handlers are the top of the call chain, so they show errors through
            // Error.Show instead of rethrowing. This keeps the screen open after a failure.
            string METHOD = "btnCancel_Click";
            try
            {
                // The dialog is hosted inside a parent form, so closing that form dismisses the
                // screen.
                this.ParentForm.Close();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            sqlException));
            }
            catch (System.Exception exception)
            {
                Error.Show(new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            exception));
            }
        }

        /// <summary>
        /// Checks the one cross-field rule, that the episode To date is not before the From date.
        /// It marks the To label and tells the user when the rule is broken.
        /// </summary>
        private bool validateDetails()
        {
            // The result starts true, so only the date-order check below can reject the input.
            bool ret = true;

            // The order is checked only when a To date is present. A cleared To date binds DBNull,
            // which means an open-ended episode. For example, From 2013-03-01 with To 2013-02-12
            // fails, and From 2013-03-01 with To cleared passes.
            if (dteEpisodeTo.Value < dteEpisodeFrom.Value &&
                (object)(dteEpisodeTo.BindableValue) != (object)DBNull.Value)
            {
                ret = false;
                // The label turns Firebrick, the same colour the required-fields hint uses.
                dteEpisodeTo.AssociatedLabel.ForeColor = Color.Firebrick;

                // Because ret is false, btnSave_Click skips both the save and the close, leaving
                // the screen open for the user to correct the To date.
                MessageBox.Show("The episode to-date cannot be before the episode from-date", "Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return ret;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string METHOD = "btnSave_Click";
            try
            {
                // SaveData runs only after the date check passes. A failed check returns here
                // without saving or closing.
                if (validateDetails())
                {
                    // A false result here means the save returned no new id. Exceptions do not
                    // reach this message; they go to the catch blocks below and are shown through
                    // Error.Show.
                    if (SaveData() == false)
                    {
                        // After this message the form still closes, so the user is not left on the
                        // screen to try again.
                        MessageBox.Show("Cloned details not saved. Please try again",
                                        "Save Failed",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                    // This line runs inside the if block, so it is reached only when validation
                    // returns true.
                    this.ParentForm.Close();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            sqlException));
            }
            catch (System.Exception exception)
            {
                Error.Show(new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            exception));
            }
        }

        /// <summary>
        /// Refills the subtype list when the user changes the type, so a subtype from another type
        /// cannot stay selected.
        /// </summary>
        private void cboObjectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string METHOD = "cboObjectType_SelectedIndexChanged";
            try
            {
                // While InitForm is binding, the refill is skipped, because it runs once after
                // loading.
                if (!isLoading)
                {
                    // The refill queries subtypes with the newly selected type id. If the new
                    // selection has no value, the int cast in fillObjectSubtype throws.
                    fillObjectSubtype();
                }

                // The subtype combo is enabled only when editLock is false, and this class only
                // ever sets it to true.
                if (!editLock)
                {
                    cboObjectSubtype.Enabled = true;
                }
            }
            catch (TortaraException ne)
            {
                // Unlike the click handlers, this handler rethrows, so an error here propagates
                // out of the combo's event rather than being shown through Error.Show.
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            sqlException);

            }
            catch (System.Exception exception)
            {
                throw new TortaraException("",
                            CLASS_NAME,
                            METHOD,
                            exception);
            }
        }
    }
}

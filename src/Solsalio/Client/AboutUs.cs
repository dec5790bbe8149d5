/*
 * Shows an about box listing OS, application, user, workstation, server, database,
 * reporting-instance, validation-key and install-date details, with Close, Register and View Hot
 * Fixes buttons. Display sets the background image and resolves the main form from either a
 * PopupDialog host or the SDI parent. It then calls the base Display and fills the value labels
 * from the main form's appObject, the executing assembly's version and three stored-procedure
 * calls through RemoteDataAccessServiceWrapper. The click handlers depend on what Display leaves
 * behind: popupForm decides how Close works, and MainSDIForm plus the filled label texts feed
 * Registration. Display and ViewHotFixes rethrow errors as TortaraException, while the handlers
 * show them with Error.Show.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Core.Shared;
using Microsoft.Data.SqlClient;
using Tortara.Framework.App.Resource;
using System.Threading.Tasks;

namespace Solsalio.Client
{
    /// <summary>
    /// InitializeComponent only lays out the controls, so nothing is loaded until Display is
    /// called.
    /// </summary>
    public class AboutUs : CenteredSdiChildDoc
    {
        /// <summary>
        /// Passed with each method's METHOD_NAME when this frame is pushed onto a TortaraException
        /// call stack or another exception is wrapped, so the error names this class.
        /// </summary>
        private string CLASS_NAME = "AboutUs";
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Backing field of MainSDIForm. It is null until Display assigns it, and the Register
        /// handler passes it on to Registration.
        /// </summary>
        private MainForm _mainForm;
        private Tortara.Framework.Controls.NLabel lblBottomLine;
        private Tortara.Framework.Controls.NButton btnViewHotFixes;
        private Tortara.Framework.Controls.NPictureBox picAbout;
        /// <summary>
        /// Stays visible only when Display's server or user check passes. Otherwise Display hides
        /// it.
        /// </summary>
        private Tortara.Framework.Controls.NButton btnRegister;
        private Tortara.Framework.Controls.NLabel lblLine;
        private Tortara.Framework.Controls.NLabel lblWarning;
        private Tortara.Framework.Controls.NPictureBox imgCopyrightLog;
        private Tortara.Framework.Controls.NButton btnOk;
        private Tortara.Framework.Controls.NPictureBox imgLogo;
        /// <summary>
        /// Holds caption and value label pairs: captions at x=8 and values at x=106, one row every
        /// 20 pixels from y=8 to y=148, with the last-updated row at y=171.
        /// </summary>
        private Tortara.Framework.Controls.NPanel pnlDetails;
        private Tortara.Framework.Controls.NLabel lblSqlInstanceVal;
        private Tortara.Framework.Controls.NLabel lblSqlInstance;
        private Tortara.Framework.Controls.NLabel lblLastUpdatedText;
        private Tortara.Framework.Controls.NLabel lblLastUpdate;
        private Tortara.Framework.Controls.NLabel lblValidationKeyText;
        private Tortara.Framework.Controls.NLabel lblDatabaseText;
        /// <summary>
        /// Caption of the validation key row, despite its generic name.
        /// </summary>
        private Tortara.Framework.Controls.NLabel nLabel2;
        private Tortara.Framework.Controls.NLabel lblDBName;
        private Tortara.Framework.Controls.NLabel lblServerText;
        private Tortara.Framework.Controls.NLabel lblWorkstationIDText;
        private Tortara.Framework.Controls.NLabel lblUserIDText;
        private Tortara.Framework.Controls.NLabel lblAppVersionText;
        private Tortara.Framework.Controls.NLabel lblVersionText;
        private Tortara.Framework.Controls.NLabel lblServer;
        private Tortara.Framework.Controls.NLabel lblWorkStationId;
        private Tortara.Framework.Controls.NLabel lblUserId;
        private Tortara.Framework.Controls.NLabel lblAppVersion;
        private Tortara.Framework.Controls.NLabel lblVersion;
        /// <summary>
        /// Set by Display only when the parent form's exact type is PopupDialog. It stays null
        /// otherwise, and btnOk_Click uses that null to choose how to close.
        /// </summary>
        private PopupDialog popupForm;

        /// <summary>
        /// Only builds the controls. The value labels stay at their designer text until Display
        /// runs.
        /// </summary>
        public AboutUs()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose and only when one exists,
        /// then lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutUs));
            this.lblBottomLine = new Tortara.Framework.Controls.NLabel();
            this.picAbout = new Tortara.Framework.Controls.NPictureBox();
            this.btnRegister = new Tortara.Framework.Controls.NButton();
            this.lblLine = new Tortara.Framework.Controls.NLabel();
            this.lblWarning = new Tortara.Framework.Controls.NLabel();
            this.imgCopyrightLog = new Tortara.Framework.Controls.NPictureBox();
            this.btnOk = new Tortara.Framework.Controls.NButton();
            this.imgLogo = new Tortara.Framework.Controls.NPictureBox();
            this.pnlDetails = new Tortara.Framework.Controls.NPanel();
            this.lblSqlInstanceVal = new Tortara.Framework.Controls.NLabel();
            this.lblSqlInstance = new Tortara.Framework.Controls.NLabel();
            this.lblLastUpdatedText = new Tortara.Framework.Controls.NLabel();
            this.lblLastUpdate = new Tortara.Framework.Controls.NLabel();
            this.lblValidationKeyText = new Tortara.Framework.Controls.NLabel();
            this.lblDatabaseText = new Tortara.Framework.Controls.NLabel();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.lblDBName = new Tortara.Framework.Controls.NLabel();
            this.lblServerText = new Tortara.Framework.Controls.NLabel();
            this.lblWorkstationIDText = new Tortara.Framework.Controls.NLabel();
            this.lblUserIDText = new Tortara.Framework.Controls.NLabel();
            this.lblAppVersionText = new Tortara.Framework.Controls.NLabel();
            this.lblVersionText = new Tortara.Framework.Controls.NLabel();
            this.lblServer = new Tortara.Framework.Controls.NLabel();
            this.lblWorkStationId = new Tortara.Framework.Controls.NLabel();
            this.lblUserId = new Tortara.Framework.Controls.NLabel();
            this.lblAppVersion = new Tortara.Framework.Controls.NLabel();
            this.lblVersion = new Tortara.Framework.Controls.NLabel();
            this.btnViewHotFixes = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAbout)).BeginInit();
            this.picAbout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgCopyrightLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Size = new System.Drawing.Size(0, 384);
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRightSizable.Location = new System.Drawing.Point(538, 1);
            this.pnlRightSizable.Size = new System.Drawing.Size(10, 384);
            this.pnlRightSizable.Visible = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnRegister);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.btnViewHotFixes);
            this.pnlMain.Controls.Add(this.picAbout);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 1);
            this.pnlMain.Size = new System.Drawing.Size(548, 384);
            // 
            // pnlTopSizable
            // 
            this.pnlTopSizable.Size = new System.Drawing.Size(548, 1);
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 0);
            this.pnlBottomSizable.Size = new System.Drawing.Size(548, 385);
            this.pnlBottomSizable.Visible = false;
            // 
            // lblBottomLine
            // 
            this.lblBottomLine.AssociatedLabel = null;
            this.lblBottomLine.IsDataLabel = false;
            this.lblBottomLine.Location = new System.Drawing.Point(0, 277);
            this.lblBottomLine.Name = "lblBottomLine";
            this.lblBottomLine.Required = false;
            this.lblBottomLine.Size = new System.Drawing.Size(469, 12);
            this.lblBottomLine.TabIndex = 6;
            this.lblBottomLine.Text = "______________________________________________________________________________" +
    "__________________________________________________________________________________" +
    "__________________";
            this.lblBottomLine.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // picAbout
            // 
            this.picAbout.Controls.Add(this.lblLine);
            this.picAbout.Controls.Add(this.lblWarning);
            this.picAbout.Controls.Add(this.imgCopyrightLog);
            this.picAbout.Controls.Add(this.imgLogo);
            this.picAbout.Controls.Add(this.pnlDetails);
            this.picAbout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picAbout.Location = new System.Drawing.Point(0, 0);
            this.picAbout.Name = "picAbout";
            this.picAbout.Size = new System.Drawing.Size(546, 382);
            this.picAbout.TabIndex = 11;
            this.picAbout.TabStop = false;
            // 
            // btnRegister
            // 
            this.btnRegister.AssociatedLabel = null;
            this.btnRegister.AssociatedMenuName = null;
            this.btnRegister.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnRegister.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRegister.Location = new System.Drawing.Point(297, 353);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Required = false;
            this.btnRegister.Size = new System.Drawing.Size(75, 23);
            this.btnRegister.TabIndex = 7;
            this.btnRegister.Text = "&Register";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // lblLine
            // 
            this.lblLine.AssociatedLabel = null;
            this.lblLine.IsDataLabel = false;
            this.lblLine.Location = new System.Drawing.Point(-2, 286);
            this.lblLine.Name = "lblLine";
            this.lblLine.Required = false;
            this.lblLine.Size = new System.Drawing.Size(641, 15);
            this.lblLine.TabIndex = 2;
            this.lblLine.Text = "________________________________________________________________________________" +
    "__________________________________________________________________________________" +
    "__________________";
            this.lblLine.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblLine.Visible = false;
            // 
            // lblWarning
            // 
            this.lblWarning.AssociatedLabel = null;
            this.lblWarning.IsDataLabel = false;
            this.lblWarning.Location = new System.Drawing.Point(16, 299);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Required = false;
            this.lblWarning.Size = new System.Drawing.Size(448, 52);
            this.lblWarning.TabIndex = 3;
            this.lblWarning.Text = resources.GetString("lblWarning.Text");
            // 
            // imgCopyrightLog
            // 
            this.imgCopyrightLog.Location = new System.Drawing.Point(16, 353);
            this.imgCopyrightLog.Name = "imgCopyrightLog";
            this.imgCopyrightLog.Size = new System.Drawing.Size(200, 24);
            this.imgCopyrightLog.TabIndex = 5;
            this.imgCopyrightLog.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.AssociatedLabel = null;
            this.btnOk.AssociatedMenuName = null;
            this.btnOk.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(460, 353);
            this.btnOk.Name = "btnOk";
            this.btnOk.Required = false;
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "&Close";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // imgLogo
            // 
            this.imgLogo.BackColor = System.Drawing.Color.Transparent;
            this.imgLogo.Location = new System.Drawing.Point(8, 8);
            this.imgLogo.Name = "imgLogo";
            this.imgLogo.Size = new System.Drawing.Size(619, 92);
            this.imgLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgLogo.TabIndex = 0;
            this.imgLogo.TabStop = false;
            this.imgLogo.Visible = false;
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            this.pnlDetails.Controls.Add(this.lblSqlInstanceVal);
            this.pnlDetails.Controls.Add(this.lblSqlInstance);
            this.pnlDetails.Controls.Add(this.lblLastUpdatedText);
            this.pnlDetails.Controls.Add(this.lblLastUpdate);
            this.pnlDetails.Controls.Add(this.lblValidationKeyText);
            this.pnlDetails.Controls.Add(this.lblDatabaseText);
            this.pnlDetails.Controls.Add(this.nLabel2);
            this.pnlDetails.Controls.Add(this.lblDBName);
            this.pnlDetails.Controls.Add(this.lblServerText);
            this.pnlDetails.Controls.Add(this.lblWorkstationIDText);
            this.pnlDetails.Controls.Add(this.lblUserIDText);
            this.pnlDetails.Controls.Add(this.lblAppVersionText);
            this.pnlDetails.Controls.Add(this.lblVersionText);
            this.pnlDetails.Controls.Add(this.lblServer);
            this.pnlDetails.Controls.Add(this.lblWorkStationId);
            this.pnlDetails.Controls.Add(this.lblUserId);
            this.pnlDetails.Controls.Add(this.lblAppVersion);
            this.pnlDetails.Controls.Add(this.lblVersion);
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.Location = new System.Drawing.Point(0, 101);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(627, 193);
            this.pnlDetails.TabIndex = 1;
            this.pnlDetails.WidthFactor = 1D;
            // 
            // lblSqlInstanceVal
            // 
            this.lblSqlInstanceVal.AssociatedLabel = null;
            this.lblSqlInstanceVal.IsDataLabel = false;
            this.lblSqlInstanceVal.Location = new System.Drawing.Point(106, 128);
            this.lblSqlInstanceVal.Name = "lblSqlInstanceVal";
            this.lblSqlInstanceVal.Required = false;
            this.lblSqlInstanceVal.Size = new System.Drawing.Size(518, 16);
            this.lblSqlInstanceVal.TabIndex = 19;
            // 
            // lblSqlInstance
            // 
            this.lblSqlInstance.AssociatedLabel = null;
            this.lblSqlInstance.IsDataLabel = false;
            this.lblSqlInstance.Location = new System.Drawing.Point(8, 128);
            this.lblSqlInstance.Name = "lblSqlInstance";
            this.lblSqlInstance.Required = false;
            this.lblSqlInstance.Size = new System.Drawing.Size(92, 13);
            this.lblSqlInstance.TabIndex = 18;
            this.lblSqlInstance.Text = "Sql Instance:";
            // 
            // lblLastUpdatedText
            // 
            this.lblLastUpdatedText.AssociatedLabel = null;
            this.lblLastUpdatedText.IsDataLabel = false;
            this.lblLastUpdatedText.Location = new System.Drawing.Point(106, 171);
            this.lblLastUpdatedText.Name = "lblLastUpdatedText";
            this.lblLastUpdatedText.Required = false;
            this.lblLastUpdatedText.Size = new System.Drawing.Size(336, 16);
            this.lblLastUpdatedText.TabIndex = 15;
            // 
            // lblLastUpdate
            // 
            this.lblLastUpdate.AssociatedLabel = null;
            this.lblLastUpdate.IsDataLabel = false;
            this.lblLastUpdate.Location = new System.Drawing.Point(8, 171);
            this.lblLastUpdate.Name = "lblLastUpdate";
            this.lblLastUpdate.Required = false;
            this.lblLastUpdate.Size = new System.Drawing.Size(92, 16);
            this.lblLastUpdate.TabIndex = 14;
            this.lblLastUpdate.Text = "Last Updated:";
            // 
            // lblValidationKeyText
            // 
            this.lblValidationKeyText.AssociatedLabel = null;
            this.lblValidationKeyText.IsDataLabel = false;
            this.lblValidationKeyText.Location = new System.Drawing.Point(106, 148);
            this.lblValidationKeyText.Name = "lblValidationKeyText";
            this.lblValidationKeyText.Required = false;
            this.lblValidationKeyText.Size = new System.Drawing.Size(336, 16);
            this.lblValidationKeyText.TabIndex = 13;
            // 
            // lblDatabaseText
            // 
            this.lblDatabaseText.AssociatedLabel = null;
            this.lblDatabaseText.IsDataLabel = false;
            this.lblDatabaseText.Location = new System.Drawing.Point(106, 108);
            this.lblDatabaseText.Name = "lblDatabaseText";
            this.lblDatabaseText.Required = false;
            this.lblDatabaseText.Size = new System.Drawing.Size(336, 16);
            this.lblDatabaseText.TabIndex = 12;
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(8, 148);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(92, 16);
            this.nLabel2.TabIndex = 11;
            this.nLabel2.Text = "Validation Key:";
            // 
            // lblDBName
            // 
            this.lblDBName.AssociatedLabel = null;
            this.lblDBName.IsDataLabel = false;
            this.lblDBName.Location = new System.Drawing.Point(8, 108);
            this.lblDBName.Name = "lblDBName";
            this.lblDBName.Required = false;
            this.lblDBName.Size = new System.Drawing.Size(92, 13);
            this.lblDBName.TabIndex = 10;
            this.lblDBName.Text = "Database:";
            // 
            // lblServerText
            // 
            this.lblServerText.AssociatedLabel = null;
            this.lblServerText.IsDataLabel = false;
            this.lblServerText.Location = new System.Drawing.Point(106, 88);
            this.lblServerText.Name = "lblServerText";
            this.lblServerText.Required = false;
            this.lblServerText.Size = new System.Drawing.Size(336, 16);
            this.lblServerText.TabIndex = 9;
            // 
            // lblWorkstationIDText
            // 
            this.lblWorkstationIDText.AssociatedLabel = null;
            this.lblWorkstationIDText.IsDataLabel = false;
            this.lblWorkstationIDText.Location = new System.Drawing.Point(106, 68);
            this.lblWorkstationIDText.Name = "lblWorkstationIDText";
            this.lblWorkstationIDText.Required = false;
            this.lblWorkstationIDText.Size = new System.Drawing.Size(336, 16);
            this.lblWorkstationIDText.TabIndex = 8;
            // 
            // lblUserIDText
            // 
            this.lblUserIDText.AssociatedLabel = null;
            this.lblUserIDText.IsDataLabel = false;
            this.lblUserIDText.Location = new System.Drawing.Point(106, 48);
            this.lblUserIDText.Name = "lblUserIDText";
            this.lblUserIDText.Required = false;
            this.lblUserIDText.Size = new System.Drawing.Size(336, 16);
            this.lblUserIDText.TabIndex = 7;
            // 
            // lblAppVersionText
            // 
            this.lblAppVersionText.AssociatedLabel = null;
            this.lblAppVersionText.IsDataLabel = false;
            this.lblAppVersionText.Location = new System.Drawing.Point(106, 28);
            this.lblAppVersionText.Name = "lblAppVersionText";
            this.lblAppVersionText.Required = false;
            this.lblAppVersionText.Size = new System.Drawing.Size(336, 16);
            this.lblAppVersionText.TabIndex = 6;
            // 
            // lblVersionText
            // 
            this.lblVersionText.AssociatedLabel = null;
            this.lblVersionText.IsDataLabel = false;
            this.lblVersionText.Location = new System.Drawing.Point(106, 8);
            this.lblVersionText.Name = "lblVersionText";
            this.lblVersionText.Required = false;
            this.lblVersionText.Size = new System.Drawing.Size(336, 16);
            this.lblVersionText.TabIndex = 5;
            // 
            // lblServer
            // 
            this.lblServer.AssociatedLabel = null;
            this.lblServer.IsDataLabel = false;
            this.lblServer.Location = new System.Drawing.Point(8, 88);
            this.lblServer.Name = "lblServer";
            this.lblServer.Required = false;
            this.lblServer.Size = new System.Drawing.Size(92, 13);
            this.lblServer.TabIndex = 4;
            this.lblServer.Text = "Server:";
            // 
            // lblWorkStationId
            // 
            this.lblWorkStationId.AssociatedLabel = null;
            this.lblWorkStationId.IsDataLabel = false;
            this.lblWorkStationId.Location = new System.Drawing.Point(8, 68);
            this.lblWorkStationId.Name = "lblWorkStationId";
            this.lblWorkStationId.Required = false;
            this.lblWorkStationId.Size = new System.Drawing.Size(92, 13);
            this.lblWorkStationId.TabIndex = 3;
            this.lblWorkStationId.Text = "Workstation ID:";
            // 
            // lblUserId
            // 
            this.lblUserId.AssociatedLabel = null;
            this.lblUserId.IsDataLabel = false;
            this.lblUserId.Location = new System.Drawing.Point(8, 48);
            this.lblUserId.Name = "lblUserId";
            this.lblUserId.Required = false;
            this.lblUserId.Size = new System.Drawing.Size(92, 13);
            this.lblUserId.TabIndex = 2;
            this.lblUserId.Text = "User ID:";
            // 
            // lblAppVersion
            // 
            this.lblAppVersion.AssociatedLabel = null;
            this.lblAppVersion.IsDataLabel = false;
            this.lblAppVersion.Location = new System.Drawing.Point(8, 28);
            this.lblAppVersion.Name = "lblAppVersion";
            this.lblAppVersion.Required = false;
            this.lblAppVersion.Size = new System.Drawing.Size(92, 13);
            this.lblAppVersion.TabIndex = 1;
            this.lblAppVersion.Text = "App Version:";
            // 
            // lblVersion
            // 
            this.lblVersion.AssociatedLabel = null;
            this.lblVersion.IsDataLabel = false;
            this.lblVersion.Location = new System.Drawing.Point(8, 8);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Required = false;
            this.lblVersion.Size = new System.Drawing.Size(92, 13);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = "OS Version:";
            // 
            // btnViewHotFixes
            // 
            this.btnViewHotFixes.AssociatedLabel = null;
            this.btnViewHotFixes.AssociatedMenuName = null;
            this.btnViewHotFixes.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnViewHotFixes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnViewHotFixes.Location = new System.Drawing.Point(376, 353);
            this.btnViewHotFixes.Name = "btnViewHotFixes";
            this.btnViewHotFixes.Required = false;
            this.btnViewHotFixes.Size = new System.Drawing.Size(80, 23);
            this.btnViewHotFixes.TabIndex = 12;
            this.btnViewHotFixes.Text = "&View Hot Fixes";
            this.btnViewHotFixes.UseVisualStyleBackColor = false;
            this.btnViewHotFixes.Click += new System.EventHandler(this.btnViewHotFixes_Click);
            // 
            // AboutUs
            // 
            this.Name = "AboutUs";
            this.Size = new System.Drawing.Size(548, 385);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picAbout)).EndInit();
            this.picAbout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgCopyrightLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Overrides the base Display. The arguments are handed to base.Display unchanged and are
        /// not read here.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display";

            try
            {
                //Set the image for the about box
                if (picAbout != null)
                {
                    // An empty OEM setting selects the built-in background resource. Any other
                    // value is used as the resource name.
                    if (ClientSettings.OEMAboutBoxImage == "")
                    {
                        picAbout.BackgroundImage = ResourceManagment.GetImage("SolsalioAboutBoxBackground");
                    }
                    else
                    {
                        picAbout.BackgroundImage = ResourceManagment.GetImage(ClientSettings.OEMAboutBoxImage);
                    }
                }

                //reference mainform

                if (typeof(PopupDialog) == this.ParentForm.GetType())
                {
                    //ChildDoc Display. Popup form will be the parent
                    popupForm = (PopupDialog)this.ParentForm;
                    // Hosted in a popup, the main form is the popup's SdiParent. The cast throws
                    // if that parent is not a MainForm.
                    this.MainSDIForm = (MainForm)popupForm.SdiParent;
                }
                else
                {
                    // Also reached when the parent is a subclass of PopupDialog, because the check
                    // above compares exact types with ==.
                    this.MainSDIForm = (MainForm)this.SdiParent;
                }

                // MainSDIForm is assigned before base.Display and before any label is filled,
                // because every step below reads appObject through it.
                base.Display(arguments);

                if (MainSDIForm.appObject.OSVersion != null)
                {
                    // The label keeps its designer text when OSVersion is null.
                    lblVersionText.Text = MainSDIForm.appObject.OSVersion.ToString();
                }

                if (System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Length > 0)
                {
                    lblAppVersionText.Text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }

                if (!MainSDIForm.appObject.UserDisplayID.Equals(null))
                {
                    lblUserIDText.Text = MainSDIForm.appObject.UserDisplayID;
                }

                if (MainSDIForm.appObject.MachineName != null)
                {
                    lblWorkstationIDText.Text = MainSDIForm.appObject.MachineName.ToString();
                }

                if (MainSDIForm.appObject.Server != null)
                {
                    lblServerText.Text = MainSDIForm.appObject.Server.ToString();
                }

                if (MainSDIForm.appObject != null)
                {
                    // The reporting instance is read from the SqlInstanceForReporting preference,
                    // and whatever GetPreference returns is shown unchanged.
                    lblSqlInstanceVal.Text = MainSDIForm.appObject.Preferences.GetPreference("SqlInstanceForReporting");
                }

                // The remote call runs on a pool thread and Result blocks the UI thread until it
                // finishes. This keeps any continuation inside the call off the UI synchronization
                // context, which is already busy waiting.
                DataSet dsGetDBName = Task.Run(() =>
                        RemoteDataAccessServiceWrapper.GetData(
                            "dbname_retrieve_p", false)).Result;
                // Only the first row of the first table is read. If the table has no rows, the
                // label keeps its designer value. If no table comes back, indexing throws, and the
                // catch below wraps the error.
                if (dsGetDBName.Tables[0].Rows.Count > 0)
                {
                    // Reads column DBName of the first row. ToString turns a DBNull into an empty
                    // string.
                    lblDatabaseText.Text = dsGetDBName.Tables[0].Rows[0]["DBName"].ToString();
                }

                // The validation key is fetched, and Register stays visible, only when ServerName
                // equals MachineName or UserID is 3. Otherwise the key label is emptied and
                // Register is hidden, so Registration is never opened from here without a key.
                if (MainSDIForm.appObject.ServerName.Equals(MainSDIForm.appObject.MachineName) || MainSDIForm.appObject.UserID == 3)
                {
                    // Uses the same blocking pattern as the database-name call. An empty table
                    // leaves the key label at its designer text, and Register passes that text on
                    // unchanged.
                    DataSet dsValidationKey = Task.Run(() =>
                                    RemoteDataAccessServiceWrapper.GetData(
                                        "validation_key_retrieve_p", false)).Result;
                    if (dsValidationKey.Tables[0].Rows.Count > 0)
                    {
                        lblValidationKeyText.Text = dsValidationKey.Tables[0].Rows[0]["validation_key"].ToString();
                    }
                }
                else
                {
                    lblValidationKeyText.Text = "";
                    btnRegister.Visible = false;
                }
                // Runs in both branches of the check above. The install_date of the first row
                // becomes the Last Updated text.
                DataSet dsDBVersionInfo = Task.Run(() =>
                                RemoteDataAccessServiceWrapper.GetData(
                                    "db_version_retrieve_p", false)).Result;
                if (dsDBVersionInfo.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToDateTime throws InvalidCastException on a DBNull install_date.
                    // ToShortDateString formats with the current culture, so the text passed on to
                    // Registration differs by locale.
                    lblLastUpdatedText.Text = Convert.ToDateTime(dsDBVersionInfo.Tables[0].Rows[0]["install_date"]).ToShortDateString();
                }
            }
            catch (TortaraException ex)
            {
                // A TortaraException gets this frame pushed onto its call stack and is
                // rethrown. Any other exception is wrapped with an empty message. Display and
                // ViewHotFixes rethrow to the caller, while the click handlers show the error
                // instead.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                // A SqlException is wrapped the same way as any other exception, with the original
                // kept as the inner exception.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// An event handler has no caller to rethrow to, so each catch ends in Error.Show after
        /// pushing this frame or wrapping the exception.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnOk_Click";
            try
            {
                // popupForm is set only when Display finds a PopupDialog parent. Otherwise the
                // about box is a document of the main window and closes as one.
                if (popupForm != null)
                {
                    popupForm.Close();
                }
                else
                {
                    // Closes through the base Close using the control's Tag as text. A null Tag
                    // throws NullReferenceException, which the last catch wraps and shows.
                    this.Close(this.Tag.ToString());
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion

       

        #region Properties

        /// <summary>
        /// Typed as SdiForm for callers but backed by a MainForm field, so the getter returns null
        /// until Display sets it.
        /// </summary>
        protected SdiForm MainSDIForm
        {
            get
            {
                return this._mainForm;
            }
            set
            {
                // The setter casts to MainForm, so assigning any other SdiForm throws
                // InvalidCastException.
                this._mainForm = (MainForm)value;
            }
        }

        #endregion

        /// <summary>
        /// Opens Registration with MainSDIForm and six label texts in a fixed order: OS version,
        /// app version, server, database, validation key and last updated. Reordering on either
        /// side mismatches the values.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnRegister_Click()";
            try
            {
                Registration oProductRegistration = new Registration();
                // Registration receives the label texts exactly as Display left them. A value
                // Display skipped arrives as the designer's default text, often empty.
                oProductRegistration.Display(MainSDIForm,
                    lblVersionText.Text,
                    lblAppVersionText.Text,
                    lblServerText.Text,
                    lblDatabaseText.Text,
                    lblValidationKeyText.Text,
                    lblLastUpdatedText.Text);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Builds two new PatientSelections, casts both to SelectionFormCollection and displays a
        /// RandomTestGroupAssigments form under base.SdiParent. It has no try/catch, so any
        /// exception leaves the handler unwrapped.
        /// </summary>
        private void nButton1_Click_1(object sender, EventArgs e)
        {
            PatientSelections oPatientSelections = new PatientSelections();
            PatientSelections oSelectedPatients = new PatientSelections();
            RandomTestGroupAssigments oRandomTestGroup = new RandomTestGroupAssigments();
            oRandomTestGroup.Display("Random Test Group Assignment", base.SdiParent, (SelectionFormCollection)oPatientSelections, (SelectionFormCollection)oSelectedPatients);
        }

        /// <summary>
        /// ViewHotFixes wraps everything it throws in TortaraException, so the first catch handles
        /// those errors. The second catch covers failures before the call, such as reading the
        /// assembly version.
        /// </summary>
        private void btnViewHotFixes_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnViewHotFixes_Click";
            try
            {
                // The version comes from the executing assembly, the same value shown under App
                // Version.
                ViewHotFixes(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }


        /// <summary>
        /// Public, so it can be called without Display having run. It uses only its argument and
        /// the remote service, not MainSDIForm or the labels.
        /// </summary>
        public void ViewHotFixes(string solsalioVersion)
        {
            string METHOD_NAME = "ViewHotFixes";
            try
            {
                ArrayList arrayParameters = new ArrayList();
                // Sends the version to hotfix_history_retrieve_p as @solsalio_version, an input
                // VarChar of size 20. A version such as 10.4.1234.5678 is 14 characters and fits.
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@solsalio_version", SqlDbType.VarChar, 20, ParameterDirection.Input, solsalioVersion));

                // Only the hotFixes column of the first row is used. An empty result throws, and
                // the error is wrapped below. Convert.ToString turns a DBNull value into an empty
                // string.
                string hotFixes = Convert.ToString(Task.Run(() =>
                    RemoteDataAccessServiceWrapper.GetData("hotfix_history_retrieve_p",false, arrayParameters)).Result.Tables[0].Rows[0]["hotFixes"]);

                // TextZoom receives the hotfix text and the window title. An empty string from a
                // DBNull is passed as is.
                TextZoom textZoom = new TextZoom();
                textZoom.Display(hotFixes, "View Hotfixes");

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void lblDatabaseText_Click(object sender, EventArgs e)
        {

        }

        private void lblVersionText_Click(object sender, EventArgs e)
        {

        }
    }
}

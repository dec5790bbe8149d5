/*
 * Shows a fixed-size modal dialog that lists ASAM Continuum assessment types for the patient
 * selected in the main form, and lets the user create one and open it. Display must be called
 * first: it stores the main form, resolves the patient's Guid, builds the user model, reads the
 * base URL, fetches the types, binds the grid and only then shows the dialog. Creating, from the
 * button or a double-click on a row cell, asks the helper for a new assessment for the selected
 * row's well known name; a non-empty key opens a single sign-on document view. Each helper call is
 * waited on with Task.Run(...).Result, so the UI thread blocks until it finishes.
 */
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Users;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Shared.Classes.Users;
using Solsalio.Common;
using Solsalio.Integration.ASAM_Continuum;
using Solsalio.Integration.ASAM_Continuum.Models;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
	/// <summary>
	/// The form is built by InitializeComponent in the constructor, but its grid stays empty until
	/// Display fills it, so creating the form alone is not enough to use it.
	/// </summary>
	internal class ASAMAssessments : Form
	{
        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NPanel pnlBottom;
        private Tortara.Framework.Controls.NButton btnClose;
        private Tortara.Framework.Controls.NPanel pnlTop;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private Xceed.Grid.GroupByRow groupByRow2;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Xceed.Grid.Column patientid;
        private Xceed.Grid.Column patientname;
        private MainForm _mainForm;
        private Tortara.Framework.Controls.NGroupBox grpFromCounselor;
        private Tortara.Framework.Controls.NPanel pnlGrids;
        private Tortara.Framework.Controls.NButton btnCreateNew;
        protected Tortara.Framework.Controls.NGrid grdASAMAssessments;
        protected Xceed.Grid.DataRow dataRow2;
        protected Xceed.Grid.ColumnManagerRow columnManagerRow3;

        /// <summary>
        /// Only the components container is released here; the base Form disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Display sets this by casting the SdiForm it receives, and every later step reads the
        /// preferences, user ID and current patient through it, so it must be set before any other
        /// method runs.
        /// </summary>
        public MainForm MainSDIForm
        {
            get
            {
                return _mainForm;
            }
            set
            {
                _mainForm = value;
            }
        }

        /// <summary>
        /// Pushed onto the exception call stack together with each method's METHOD_NAME, so errors
        /// record where they passed.
        /// </summary>
        string CLASS_NAME = "ASAMAssessments";
        bool mbHasSavePermission = true;
        Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;
        /// <summary>
        /// Values are indexes into columnInfo, with colWellKnownName at 0 and colDisplayName at 1.
        /// InitGrid's loop applies columnInfo[i] to grid column i, so this order must match the
        /// order of the columns the grid generates from the bound model.
        /// </summary>
        enum gridColumns
            {
                colWellKnownName,
                colDisplayName
            }
        Column colWellKnownName;
        Column colDisplayName;
        /// <summary>
        /// Created on the first InitGrid and reused after that; its Current item is the row that
        /// the create handler reads.
        /// </summary>
        BindingSource bs;
        List<AssessmentTypeModel> _assessmentTypes;
        /// <summary>
        /// Guid.Empty here means the patient has no ASAM mapping, and Display then shows a message
        /// instead of the dialog.
        /// </summary>
        Guid _patientId;
        UserModel _user;
        string _baseUrl;
        int gridColumnsCount;
        CodeTable ctCodeTables = null;

        public ASAMAssessments()
		{
			InitializeComponent();
		}
        /// <summary>
        /// Any failure is rethrown to the caller as a TortaraException, unlike the click handlers
        /// below, which show their errors in place.
        /// </summary>
        public void Display(SdiForm SDIForm)
        {
            string METHOD_NAME = "Display";
            try
            {
                MainSDIForm = (MainForm)SDIForm;
                // Task.Result wraps an exception from the helper in an AggregateException, so such
                // failures land in the general catch below rather than the TortaraException catch.
                _patientId = Task.Run(() => ASAMHelper.GetPatientGuid(MainSDIForm.CurrentPatientID)).Result;
                // The user model and base URL are read before the patient check, so the profile
                // lookup runs even when the patient turns out to be unmapped.
                _user = RetrieveUserModel();
                _baseUrl = ((App)this.MainSDIForm.appObject).Preferences.GetPreference("ASAMUrl");
                if (_patientId != Guid.Empty)
                {
                    RetrieveAssessmentTypes();
                    // The dialog opens only with at least one type, which keeps bs.Current
                    // pointing at a real row when the create handler runs.
                    if (_assessmentTypes.Count > 0)
                    {
                        InitGrid();      
                        // Blocks until the form closes; the create and close handlers run during
                        // this call.
                        ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show("Unable to pull assessment type list. Please check user has valid email. If issue persists contact your supervisor about this site's configuration settings.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Please select a patient with mapped data in ASAM.", "No Valid Patient Selected");
                }
            }
            catch (TortaraException nex)
            {
                // A framework exception gains this method's entry on its call stack and is
                // rethrown; any other exception is wrapped with the same class and method names.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (SqlException sex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        private void RetrieveAssessmentTypes()
        {
            string METHOD_NAME = "RetrieveAssessmentTypes";
            try
            {
                // Uses the user model and base URL, so Display must set both before this call.
                _assessmentTypes = Task.Run(() => ASAMHelper.ASAMGetAssessmentTypes(_user, _baseUrl)).Result;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (SqlException sex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Combines three preferences, the app's user ID, and the profile's display ID and email
        /// into the model that the ASAM helper calls take. The email is the value Display's error
        /// message asks the user to check.
        /// </summary>
        private UserModel RetrieveUserModel()
        {
            string METHOD_NAME = "RetrieveUserModel";
            try
            {
                SolsalioUserProfile userProfile = Task.Run(() => UserProfileServiceWrapper.GetSolsalioUserProfile(((App)MainSDIForm.appObject).UserID)).Result;
                UserModel user = new()
                {
                    EhrId = ((App)MainSDIForm.appObject).Preferences.GetPreference("ASAMEhrId"),
                    OrganizationId = ((App)MainSDIForm.appObject).Preferences.GetPreference("OrganizationID"),
                    ApiKey = ((App)MainSDIForm.appObject).Preferences.GetPreference("ASAMApiKey"),
                    UserId = ((App)MainSDIForm.appObject).UserID.ToString(),
                    Username = userProfile.DisplayID,
                    Email = userProfile.EmailAddress
                };
                return user;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (SqlException sex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Rebuilds the grid from _assessmentTypes, and the method can run again because columns
        /// and bindings are cleared first. Example: index 1 (display name) becomes visible at
        /// position 1 with the full grid width, while index 0 (well known name) is hidden at
        /// visible index 2.
        /// </summary>
        private void InitGrid()
        {
            string METHOD_NAME = "InitGrid";
            try
            {
                gridColumnsCount = 2;
                columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnsCount];
                columnInfo[(int)gridColumns.colDisplayName].columnLabel = "Assessment Name";
                columnInfo[(int)gridColumns.colDisplayName].columnVisible = true;
                columnInfo[(int)gridColumns.colDisplayName].columnDisplayIndex = (int)gridColumns.colDisplayName;
                columnInfo[(int)gridColumns.colDisplayName].columnDisplayWidth = grdASAMAssessments.Width;
                columnInfo[(int)gridColumns.colWellKnownName].columnLabel = "Well Known Name";
                columnInfo[(int)gridColumns.colWellKnownName].columnVisible = false;
                columnInfo[(int)gridColumns.colWellKnownName].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colWellKnownName].columnDisplayWidthPercent = 0;


                grdASAMAssessments.BeginInit();
                // Clearing columns lets binding the data source regenerate them from the model, so
                // the loop below indexes generated columns and not designer ones.
                grdASAMAssessments.DataBindings.Clear();
                grdASAMAssessments.Columns.Clear();
                grdASAMAssessments.AllowCellNavigation = false;
                if (bs == null)
                {
                    bs = new BindingSource();
                }
                bs.DataSource = _assessmentTypes;


                // Assigning the data source creates the columns the loop then reads, and the loop
                // assumes at least columnInfo.Length (2) of them exist.
                grdASAMAssessments.DataSource = bs;
                for (int ctr = 0; ctr < columnInfo.Length; ctr++)
                {
                    grdASAMAssessments.Columns[ctr].Visible = columnInfo[ctr].columnVisible;
                    grdASAMAssessments.Columns[ctr].Title = columnInfo[ctr].columnLabel;
                    grdASAMAssessments.Columns[ctr].VisibleIndex = columnInfo[ctr].columnDisplayIndex;
                    grdASAMAssessments.Columns[ctr].Width = columnInfo[ctr].columnDisplayWidth;
                }

                grdASAMAssessments.EndInit();
                // Runs after EndInit so that the handlers attach to the template cells of the
                // newly generated columns.
                CaptureGridEvents();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (SqlException sex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        
        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ASAMAssessments));
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.groupByRow2 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.colWellKnownName = new Xceed.Grid.Column();
            this.colDisplayName = new Xceed.Grid.Column();
            this.patientid = new Xceed.Grid.Column();
            this.patientname = new Xceed.Grid.Column();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.btnCreateNew = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.grpFromCounselor = new Tortara.Framework.Controls.NGroupBox();
            this.grdASAMAssessments = new Tortara.Framework.Controls.NGrid();
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.pnlGrids = new Tortara.Framework.Controls.NPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.grpFromCounselor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdASAMAssessments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            this.pnlGrids.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupByRow2
            // 
            this.groupByRow2.Visible = false;
            // 
            // groupByRow1
            // 
            this.groupByRow1.Visible = false;
            // 
            // colWellKnownName
            // 
            this.colWellKnownName.VisibleIndex = 0;
            this.colWellKnownName.Width = 90;
            // 
            // colDisplayName
            // 
            this.colDisplayName.Title = "Assessment Name";
            this.colDisplayName.VisibleIndex = 1;
            this.colDisplayName.Width = 130;
            // 
            // patientid
            // 
            this.patientid.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.patientid.VisibleIndex = 0;
            this.patientid.Width = 90;
            // 
            // patientname
            // 
            this.patientname.SortDirection = Xceed.Grid.SortDirection.None;
            this.patientname.Title = "Patient Name";
            this.patientname.VisibleIndex = 1;
            this.patientname.Width = 130;
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0;
            this.pnlTop.FixedWidth = 0;
            this.pnlTop.HeightFactor = 1;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(609, 10);
            this.pnlTop.TabIndex = 26;
            this.pnlTop.WidthFactor = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.btnCreateNew);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0;
            this.pnlBottom.FixedWidth = 0;
            this.pnlBottom.HeightFactor = 1;
            this.pnlBottom.Location = new System.Drawing.Point(0, 410);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(609, 31);
            this.pnlBottom.TabIndex = 0;
            this.pnlBottom.WidthFactor = 1;
            // 
            // btnCreateNew
            // 
            this.btnCreateNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCreateNew.AssociatedLabel = null;
            this.btnCreateNew.AssociatedMenuName = null;
            this.btnCreateNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Search;
            this.btnCreateNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCreateNew.Location = new System.Drawing.Point(393, 3);
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.Required = false;
            this.btnCreateNew.Size = new System.Drawing.Size(126, 23);
            this.btnCreateNew.TabIndex = 7;
            this.btnCreateNew.Text = "Create Selected";
            this.btnCreateNew.UseVisualStyleBackColor = true;
            this.btnCreateNew.Click += new System.EventHandler(this.btnCreateNew_Click);
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(525, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // grpFromCounselor
            // 
            this.grpFromCounselor.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.grpFromCounselor.AssociatedLabel = null;
            this.grpFromCounselor.CanGrowHorizontally = false;
            this.grpFromCounselor.CanGrowVertically = false;
            this.grpFromCounselor.Controls.Add(this.grdASAMAssessments);
            this.grpFromCounselor.FixedHeight = 0;
            this.grpFromCounselor.FixedWidth = 0;
            this.grpFromCounselor.HeightFactor = 1;
            this.grpFromCounselor.Location = new System.Drawing.Point(7, 6);
            this.grpFromCounselor.Name = "grpFromCounselor";
            this.grpFromCounselor.Required = false;
            this.grpFromCounselor.Size = new System.Drawing.Size(597, 382);
            this.grpFromCounselor.TabIndex = 1;
            this.grpFromCounselor.TabStop = false;
            this.grpFromCounselor.Text = "Assessment Types:";
            this.grpFromCounselor.WidthFactor = 1;
            // 
            // grdASAMAssessments
            // 
            this.grdASAMAssessments.AllowCellNavigation = false;
            this.grdASAMAssessments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdASAMAssessments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdASAMAssessments.DataRowTemplate = this.dataRow2;
            this.grdASAMAssessments.FixedColumnSplitter.Visible = false;
            this.grdASAMAssessments.FixedHeaderRows.Add(this.columnManagerRow3);
            this.grdASAMAssessments.GridLineBackColor = System.Drawing.Color.White;
            this.grdASAMAssessments.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdASAMAssessments.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdASAMAssessments.Location = new System.Drawing.Point(6, 19);
            this.grdASAMAssessments.Name = "grdASAMAssessments";
            this.grdASAMAssessments.ReadOnly = true;
            this.grdASAMAssessments.RowSelectorPane.Visible = false;
            this.grdASAMAssessments.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdASAMAssessments.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdASAMAssessments.Size = new System.Drawing.Size(584, 357);
            this.grdASAMAssessments.TabIndex = 3;
            this.grdASAMAssessments.Title = "";
            this.grdASAMAssessments.TreeLineColor = System.Drawing.Color.Gray;
            this.grdASAMAssessments.UIStyle = Xceed.UI.UIStyle.Office2007;
            // 
            // columnManagerRow3
            // 
            this.columnManagerRow3.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // pnlGrids
            // 
            this.pnlGrids.AssociatedLabel = null;
            this.pnlGrids.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrids.CanGrowHorizontally = false;
            this.pnlGrids.CanGrowVertically = false;
            this.pnlGrids.Controls.Add(this.grpFromCounselor);
            this.pnlGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrids.FixedHeight = 0;
            this.pnlGrids.FixedWidth = 0;
            this.pnlGrids.HeightFactor = 1;
            this.pnlGrids.Location = new System.Drawing.Point(0, 10);
            this.pnlGrids.Name = "pnlGrids";
            this.pnlGrids.Required = false;
            this.pnlGrids.Size = new System.Drawing.Size(609, 400);
            this.pnlGrids.TabIndex = 27;
            this.pnlGrids.WidthFactor = 1;
            // 
            // ASAMAssessments
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(609, 441);
            this.Controls.Add(this.pnlGrids);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(625, 480);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(625, 480);
            this.Name = "ASAMAssessments";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ASAM Assessments";
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.grpFromCounselor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdASAMAssessments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.pnlGrids.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        /// <summary>
        /// Closing ends the ShowDialog call in Display; errors are shown here, not thrown.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnClose_Click";
            try
            {
                this.Close();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (SqlException sex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// Also wired to each cell's DoubleClick, so sender may be a cell rather than the button,
        /// but the handler never reads sender.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnCreateNew_Click";
            try
            {
                string wellKnownName = ((AssessmentTypeModel)bs.Current).WellKnownName;
                // Creation is keyed by the main form's CurrentPatientID, while the single sign-on
                // query uses the Guid that Display resolved.
                Guid keyId = Task.Run(() => ASAMHelper.ASAMCreateAssessment(this._user, MainSDIForm.CurrentPatientID, wellKnownName, this._baseUrl)).Result;
                // An empty key means no assessment to open; the dialog still closes below.
                if (keyId != Guid.Empty)
                {
                    OpenAssessment(wellKnownName, keyId);
                }
                // Reached only when creation returns without an exception; after a failure the
                // error is shown and the dialog stays open for another try.
                Close();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (SqlException sex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// Opens the new assessment in a document view of the main form. The user model is rebuilt
        /// here with a fresh profile lookup, using the same fields as RetrieveUserModel.
        /// </summary>
        private void OpenAssessment( string wellKnownName, Guid keyId)
        {

            string METHOD_NAME = "OpenAssessment";
            try
            {
                // Plain concatenation adds no separator, so the ASAMUrl preference must end with
                // one for the path to join correctly.
                string url = ((App)this.MainSDIForm.appObject).Preferences.GetPreference("ASAMUrl") + "SingleSignOn/";

               
                SolsalioUserProfile user = Task.Run(() => UserProfileServiceWrapper.GetSolsalioUserProfile(((App)MainSDIForm.appObject).UserID)).Result;
                UserModel solsalioUserModel = new()
                {
                    EhrId = ((App)MainSDIForm.appObject).Preferences.GetPreference("ASAMEhrId"),
                    OrganizationId = ((App)MainSDIForm.appObject).Preferences.GetPreference("OrganizationID"),
                    ApiKey = ((App)MainSDIForm.appObject).Preferences.GetPreference("ASAMApiKey"),
                    UserId = ((App)MainSDIForm.appObject).UserID.ToString(),
                    Username = user.DisplayID,
                    Email = user.EmailAddress
                };

                // Built from the user, the resolved patient Guid, the type's well known name and
                // the new key, and handed to the view together with the URL.
                List<KeyValuePair<string, string>> query = ASAMHelper.ASAMSSOContentGenerator(solsalioUserModel, _patientId, wellKnownName, keyId);
                
                this.MainSDIForm.ShowDoc("Solsalio.Client.ASAMWebView2", "Asam Continuum", null, "1247", true, false, true, url, query);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (SqlException sex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// The grid builds its rows from the DataRowTemplate, so handlers on the template's cells
        /// apply to every row's cells. Removing before adding leaves one subscription per cell even
        /// when InitGrid runs more than once, because delegates built from the same instance method
        /// compare equal.
        /// </summary>
        protected void CaptureGridEvents()
        {
            string METHOD_NAME = "CaptureGridEvents()";
            try
            {
                foreach (Xceed.Grid.DataCell cell in ((Xceed.Grid.DataRow)this.grdASAMAssessments.DataRowTemplate).Cells)
                {
                    cell.DoubleClick -= new EventHandler(btnCreateNew_Click);
                    cell.DoubleClick += new EventHandler(btnCreateNew_Click);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (SqlException sex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
    }
}

/*
 * Lets staff choose which active patients must have a photo, as a modal dialog opened through
 * Display. Display builds a fresh filter manager and fetches the photo-required patients once into
 * selected. It then fills the counselor, phase and clinic group combos under the is_loading guard,
 * and fetches the remaining patients into available, dropping anyone already in selected. Combo
 * changes update the shared filter flags and refetch available, while Add and Remove move rows
 * between the two in-memory collections and keep only the net changes in added and removed.
 * Nothing reaches the server until OK, which sends added with PhotoRequired true and then removed
 * with false; Cancel only closes.
 */
using Tortara.Framework;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Solsalio.Client
{
	
	#region RequiredPhotosSelection Class Definition

	/// <summary>
	/// Modal dialog that moves active patients between a "no photo required" list and a "photo
	/// required" list. The first (available) is reloaded from the server on each filter change; the
	/// second (selected) is loaded once in Display. Changes are kept as differences in added and
	/// removed and sent only when OK is clicked.
	/// </summary>
	public class RequiredPhotosSelection : Form
	{
		/// <summary>
		/// Pushed with each method name onto the exception call stack whenever an error is wrapped,
		/// rethrown or shown.
		/// </summary>
		private string CLASS_NAME = "RequiredPhotosSelection";
		/// <summary>
		/// Holds the filter flags that GetPatients reads. It is created in Display and shared by
		/// every query the form makes, so a flag set by one combo handler stays in force for every
		/// later reload until it is changed again.
		/// </summary>
		FilteredPatientCollectionClientMgr patientFilterMgr;
		/// <summary>
		/// Patients moved into the photo-required list during this session that were not there
		/// before. They are sent with PhotoRequired true on OK.
		/// </summary>
		Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoCollection added;
		/// <summary>
		/// Patients taken off the photo-required list during this session that were on it when the
		/// dialog opened. They are sent with PhotoRequired false on OK.
		/// </summary>
		Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoCollection removed;
		/// <summary>
		/// Patients in the left grid. LoadAvailableGrid replaces it with a new collection and then
		/// trims anyone in selected; Add also removes single patients from it in memory.
		/// </summary>
		Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoCollection available;
		/// <summary>
		/// Patients in the right grid. Fetched once in Display, then changed only in memory by Add,
		/// Remove and btnEdit_Click until OK sends the differences.
		/// </summary>
		Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoCollection selected;
		Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoCollection updatedGracePeriods;
		/// <summary>
		/// Set while combos are filled or cleared, so the SelectedValueChanged handlers skip
		/// reloading and rebinding the available grid.
		/// </summary>
		bool is_loading = false;
		/// <summary>
		/// 1 sorts both grids by DisplayID; any other value sorts by Name.
		/// </summary>
		int sort_by;
		/// <summary>
		/// The three combos feed patientFilterMgr through their SelectedValueChanged handlers, and
		/// btnClear resets all three with one reload.
		/// </summary>
		private Tortara.Framework.Controls.NGroupBox grpSearchCriteria;
		private Tortara.Framework.Controls.NStandardCombo cboClinicGroup;
		private Tortara.Framework.Controls.NStandardCombo cboCounselor;
		private Tortara.Framework.Controls.NStandardCombo cboPhase;
		private Tortara.Framework.Controls.NLabel lblClinicGroup;
		private Tortara.Framework.Controls.NLabel lblCounselor;
		private Tortara.Framework.Controls.NLabel lblPhase;
		private Tortara.Framework.Controls.NButton btnClear;
		protected Tortara.Framework.Controls.NPanel pnlTop;
		protected Tortara.Framework.Controls.NPanel pnlBottom;
		protected Tortara.Framework.Controls.NPanel pnlMiddle;
		protected Tortara.Framework.Controls.NButton btnOK;
		protected Tortara.Framework.Controls.NButton btnCancel;
		/// <summary>
		/// Fetched again from BindingContext on every BindAvailableGrid. Add reads Position and
		/// Current from it to find the patient to move and sets Position when it reselects a row.
		/// </summary>
		protected System.Windows.Forms.CurrencyManager cmAvailable;
		/// <summary>
		/// Fetched again on every BindSelectedGrid. Remove and btnEdit_Click read Current from it
		/// to find the patient they act on.
		/// </summary>
		protected System.Windows.Forms.CurrencyManager cmSelected;
		/// <summary>
		/// Set in Display. It supplies the server used for the filter manager and the combo fills,
		/// and the preference store for the sort order and the default grace period.
		/// </summary>
		protected Tortara.Framework.Forms.SdiForm parentForm;
		protected Tortara.Framework.Controls.NGroupBox grpGrid;
		/// <summary>
		/// grdSelected is bound to selected and grdAvailable to available. Both grids are read-only
		/// with single selection, and a double-click moves a row to the other grid.
		/// </summary>
		protected Tortara.Framework.Controls.NGrid grdSelected;
		private Xceed.Grid.DataRow dataRowTemplate2;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle1;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
		private Xceed.Grid.ColumnManagerRow columnManagerRow2;
		private Xceed.Grid.ColumnManagerRow columnManagerRow3;
		protected Tortara.Framework.Controls.NGrid grdAvailable;
		private Xceed.Grid.DataRow dataRow1;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle3;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle4;
		protected Tortara.Framework.Controls.NLabel lblSelected;
		protected Tortara.Framework.Controls.NLabel lblAvailable;
		/// <summary>
		/// The Add pair calls Add and the Remove pair calls Remove; the All variants repeat the
		/// call until their list is empty.
		/// </summary>
		private Tortara.Framework.Controls.NButton btnRemoveAll;
		private Tortara.Framework.Controls.NButton btnRemove;
		private Tortara.Framework.Controls.NButton btnAddAll;
		private Tortara.Framework.Controls.NButton btnAdd;
		protected Tortara.Framework.Controls.NPanel pnlDetail;
		/// <summary>
		/// Opens the grace period editor for the current row of grdSelected.
		/// </summary>
		protected Tortara.Framework.Controls.NButton btnEdit;
		/// <summary>
		/// Designer container, disposed in Dispose together with anything added to it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Builds only the controls. added, removed, selected and patientFilterMgr stay null until
		/// Display runs, so the dialog has to be opened through Display.
		/// </summary>
		public RequiredPhotosSelection()
		{
			InitializeComponent();
		}

		#region Dispose

		/// <summary>
		/// Disposes the designer container only on an explicit Dispose, then lets the base form
		/// release its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		 
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RequiredPhotosSelection));
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.grpSearchCriteria = new Tortara.Framework.Controls.NGroupBox();
            this.lblPhase = new Tortara.Framework.Controls.NLabel();
            this.btnClear = new Tortara.Framework.Controls.NButton();
            this.cboPhase = new Tortara.Framework.Controls.NStandardCombo();
            this.cboClinicGroup = new Tortara.Framework.Controls.NStandardCombo();
            this.cboCounselor = new Tortara.Framework.Controls.NStandardCombo();
            this.lblClinicGroup = new Tortara.Framework.Controls.NLabel();
            this.lblCounselor = new Tortara.Framework.Controls.NLabel();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnOK = new Tortara.Framework.Controls.NButton();
            this.pnlMiddle = new Tortara.Framework.Controls.NPanel();
            this.grpGrid = new Tortara.Framework.Controls.NGroupBox();
            this.btnRemoveAll = new Tortara.Framework.Controls.NButton();
            this.btnRemove = new Tortara.Framework.Controls.NButton();
            this.btnAddAll = new Tortara.Framework.Controls.NButton();
            this.btnAdd = new Tortara.Framework.Controls.NButton();
            this.grdSelected = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.visualGridElementStyle1 = new Xceed.Grid.VisualGridElementStyle();
            this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.grdAvailable = new Tortara.Framework.Controls.NGrid();
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.visualGridElementStyle3 = new Xceed.Grid.VisualGridElementStyle();
            this.visualGridElementStyle4 = new Xceed.Grid.VisualGridElementStyle();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.lblSelected = new Tortara.Framework.Controls.NLabel();
            this.lblAvailable = new Tortara.Framework.Controls.NLabel();
            this.pnlDetail = new Tortara.Framework.Controls.NPanel();
            this.pnlTop.SuspendLayout();
            this.grpSearchCriteria.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.grpSearchCriteria);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(693, 76);
            this.pnlTop.TabIndex = 1;
            this.pnlTop.WidthFactor = 1D;
            // 
            // grpSearchCriteria
            // 
            this.grpSearchCriteria.AssociatedLabel = null;
            this.grpSearchCriteria.CanGrowHorizontally = false;
            this.grpSearchCriteria.CanGrowVertically = false;
            this.grpSearchCriteria.Controls.Add(this.lblPhase);
            this.grpSearchCriteria.Controls.Add(this.btnClear);
            this.grpSearchCriteria.Controls.Add(this.cboPhase);
            this.grpSearchCriteria.Controls.Add(this.cboClinicGroup);
            this.grpSearchCriteria.Controls.Add(this.cboCounselor);
            this.grpSearchCriteria.Controls.Add(this.lblClinicGroup);
            this.grpSearchCriteria.Controls.Add(this.lblCounselor);
            this.grpSearchCriteria.FixedHeight = 0D;
            this.grpSearchCriteria.FixedWidth = 0D;
            this.grpSearchCriteria.HeightFactor = 1D;
            this.grpSearchCriteria.Location = new System.Drawing.Point(10, 4);
            this.grpSearchCriteria.Name = "grpSearchCriteria";
            this.grpSearchCriteria.Required = false;
            this.grpSearchCriteria.Size = new System.Drawing.Size(673, 70);
            this.grpSearchCriteria.TabIndex = 0;
            this.grpSearchCriteria.TabStop = false;
            this.grpSearchCriteria.Text = "Search Criteria:";
            this.grpSearchCriteria.WidthFactor = 1D;
            // 
            // lblPhase
            // 
            this.lblPhase.AssociatedLabel = null;
            this.lblPhase.IsDataLabel = false;
            this.lblPhase.Location = new System.Drawing.Point(8, 45);
            this.lblPhase.Name = "lblPhase";
            this.lblPhase.Required = false;
            this.lblPhase.Size = new System.Drawing.Size(48, 16);
            this.lblPhase.TabIndex = 15;
            this.lblPhase.Text = "Phase:";
            // 
            // btnClear
            // 
            this.btnClear.AssociatedLabel = null;
            this.btnClear.AssociatedMenuName = null;
            this.btnClear.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Regular;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClear.Location = new System.Drawing.Point(590, 40);
            this.btnClear.Name = "btnClear";
            this.btnClear.Required = false;
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 18;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // cboPhase
            // 
            this.cboPhase.AssociatedLabel = null;
            this.cboPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPhase.FormattingEnabled = true;
            this.cboPhase.IsDirty = false;
            this.cboPhase.Location = new System.Drawing.Point(69, 42);
            this.cboPhase.Name = "cboPhase";
            this.cboPhase.Required = false;
            this.cboPhase.Size = new System.Drawing.Size(218, 21);
            this.cboPhase.TabIndex = 14;
            this.cboPhase.SelectedValueChanged += new System.EventHandler(this.cboPhase_SelectedValueChanged);
            // 
            // cboClinicGroup
            // 
            this.cboClinicGroup.AssociatedLabel = null;
            this.cboClinicGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboClinicGroup.FormattingEnabled = true;
            this.cboClinicGroup.IsDirty = false;
            this.cboClinicGroup.Location = new System.Drawing.Point(449, 15);
            this.cboClinicGroup.Name = "cboClinicGroup";
            this.cboClinicGroup.Required = false;
            this.cboClinicGroup.Size = new System.Drawing.Size(216, 21);
            this.cboClinicGroup.TabIndex = 13;
            this.cboClinicGroup.SelectedValueChanged += new System.EventHandler(this.cboClinicGroup_SelectedValueChanged);
            // 
            // cboCounselor
            // 
            this.cboCounselor.AssociatedLabel = null;
            this.cboCounselor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCounselor.FormattingEnabled = true;
            this.cboCounselor.IsDirty = false;
            this.cboCounselor.Location = new System.Drawing.Point(69, 15);
            this.cboCounselor.Name = "cboCounselor";
            this.cboCounselor.Required = false;
            this.cboCounselor.Size = new System.Drawing.Size(218, 21);
            this.cboCounselor.TabIndex = 12;
            this.cboCounselor.SelectedValueChanged += new System.EventHandler(this.cboCounselor_SelectedValueChanged);
            // 
            // lblClinicGroup
            // 
            this.lblClinicGroup.AssociatedLabel = null;
            this.lblClinicGroup.IsDataLabel = false;
            this.lblClinicGroup.Location = new System.Drawing.Point(381, 18);
            this.lblClinicGroup.Name = "lblClinicGroup";
            this.lblClinicGroup.Required = false;
            this.lblClinicGroup.Size = new System.Drawing.Size(67, 13);
            this.lblClinicGroup.TabIndex = 16;
            this.lblClinicGroup.Text = "Clinic Group:";
            // 
            // lblCounselor
            // 
            this.lblCounselor.AssociatedLabel = null;
            this.lblCounselor.IsDataLabel = false;
            this.lblCounselor.Location = new System.Drawing.Point(6, 18);
            this.lblCounselor.Name = "lblCounselor";
            this.lblCounselor.Required = false;
            this.lblCounselor.Size = new System.Drawing.Size(62, 13);
            this.lblCounselor.TabIndex = 17;
            this.lblCounselor.Text = "Counselor:";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.btnEdit);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 306);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(693, 32);
            this.pnlBottom.TabIndex = 11;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Regular;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(421, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(100, 23);
            this.btnEdit.TabIndex = 13;
            this.btnEdit.Text = "&Edit Grace Period";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Regular;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(608, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AssociatedLabel = null;
            this.btnOK.AssociatedMenuName = null;
            this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Regular;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(527, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Required = false;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.BackColor = System.Drawing.Color.Transparent;
            this.pnlMiddle.CanGrowHorizontally = false;
            this.pnlMiddle.CanGrowVertically = false;
            this.pnlMiddle.Controls.Add(this.grpGrid);
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMiddle.FixedHeight = 0D;
            this.pnlMiddle.FixedWidth = 0D;
            this.pnlMiddle.HeightFactor = 1D;
            this.pnlMiddle.Location = new System.Drawing.Point(0, 76);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.Size = new System.Drawing.Size(693, 226);
            this.pnlMiddle.TabIndex = 3;
            this.pnlMiddle.WidthFactor = 1D;
            // 
            // grpGrid
            // 
            this.grpGrid.AssociatedLabel = null;
            this.grpGrid.BackColor = System.Drawing.Color.Transparent;
            this.grpGrid.CanGrowHorizontally = false;
            this.grpGrid.CanGrowVertically = false;
            this.grpGrid.Controls.Add(this.btnRemoveAll);
            this.grpGrid.Controls.Add(this.btnRemove);
            this.grpGrid.Controls.Add(this.btnAddAll);
            this.grpGrid.Controls.Add(this.btnAdd);
            this.grpGrid.Controls.Add(this.grdSelected);
            this.grpGrid.Controls.Add(this.grdAvailable);
            this.grpGrid.Controls.Add(this.lblSelected);
            this.grpGrid.Controls.Add(this.lblAvailable);
            this.grpGrid.FixedHeight = 0D;
            this.grpGrid.FixedWidth = 0D;
            this.grpGrid.HeightFactor = 1D;
            this.grpGrid.Location = new System.Drawing.Point(10, 5);
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Required = false;
            this.grpGrid.Size = new System.Drawing.Size(673, 221);
            this.grpGrid.TabIndex = 0;
            this.grpGrid.TabStop = false;
            this.grpGrid.WidthFactor = 1D;
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.AssociatedLabel = null;
            this.btnRemoveAll.AssociatedMenuName = null;
            this.btnRemoveAll.BackColor = System.Drawing.Color.Transparent;
            this.btnRemoveAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Regular;
            this.btnRemoveAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemoveAll.Location = new System.Drawing.Point(292, 164);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Required = false;
            this.btnRemoveAll.Size = new System.Drawing.Size(90, 23);
            this.btnRemoveAll.TabIndex = 20;
            this.btnRemoveAll.Text = "<< Re&move All";
            this.btnRemoveAll.UseVisualStyleBackColor = false;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.AssociatedLabel = null;
            this.btnRemove.AssociatedMenuName = null;
            this.btnRemove.BackColor = System.Drawing.Color.Transparent;
            this.btnRemove.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Regular;
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemove.Location = new System.Drawing.Point(292, 132);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Required = false;
            this.btnRemove.Size = new System.Drawing.Size(90, 23);
            this.btnRemove.TabIndex = 19;
            this.btnRemove.Text = "< &Remove";
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.AssociatedLabel = null;
            this.btnAddAll.AssociatedMenuName = null;
            this.btnAddAll.BackColor = System.Drawing.Color.Transparent;
            this.btnAddAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Regular;
            this.btnAddAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddAll.Location = new System.Drawing.Point(292, 84);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Required = false;
            this.btnAddAll.Size = new System.Drawing.Size(90, 23);
            this.btnAddAll.TabIndex = 18;
            this.btnAddAll.Text = "A&dd All >>";
            this.btnAddAll.UseVisualStyleBackColor = false;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AssociatedLabel = null;
            this.btnAdd.AssociatedMenuName = null;
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Regular;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(292, 52);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Required = false;
            this.btnAdd.Size = new System.Drawing.Size(90, 23);
            this.btnAdd.TabIndex = 17;
            this.btnAdd.Text = "&Add >";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // grdSelected
            // 
            this.grdSelected.AllowCellNavigation = false;
            this.grdSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.grdSelected.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdSelected.DataRowTemplate = this.dataRowTemplate2;
            this.grdSelected.DataRowTemplateStyles.Add(this.visualGridElementStyle1);
            this.grdSelected.DataRowTemplateStyles.Add(this.visualGridElementStyle2);
            this.grdSelected.FixedColumnSplitter.Visible = false;
            this.grdSelected.FixedHeaderRows.Add(this.columnManagerRow2);
            this.grdSelected.GridLineBackColor = System.Drawing.Color.White;
            this.grdSelected.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdSelected.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdSelected.Location = new System.Drawing.Point(393, 32);
            this.grdSelected.Name = "grdSelected";
            this.grdSelected.ReadOnly = true;
            this.grdSelected.RowSelectorPane.Visible = false;
            this.grdSelected.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdSelected.Size = new System.Drawing.Size(272, 178);
            this.grdSelected.TabIndex = 21;
            this.grdSelected.Title = "";
            this.grdSelected.TreeLineColor = System.Drawing.Color.Gray;
            this.grdSelected.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdSelected_MouseDoubleClick);
            // 
            // visualGridElementStyle1
            // 
            this.visualGridElementStyle1.BackColor = System.Drawing.Color.White;
            // 
            // visualGridElementStyle2
            // 
            this.visualGridElementStyle2.BackColor = System.Drawing.Color.Beige;
            // 
            // grdAvailable
            // 
            this.grdAvailable.AllowCellNavigation = false;
            this.grdAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.grdAvailable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdAvailable.DataRowTemplate = this.dataRow1;
            this.grdAvailable.DataRowTemplateStyles.Add(this.visualGridElementStyle3);
            this.grdAvailable.DataRowTemplateStyles.Add(this.visualGridElementStyle4);
            this.grdAvailable.FixedColumnSplitter.Visible = false;
            this.grdAvailable.FixedHeaderRows.Add(this.columnManagerRow3);
            this.grdAvailable.GridLineBackColor = System.Drawing.Color.White;
            this.grdAvailable.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdAvailable.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdAvailable.Location = new System.Drawing.Point(8, 32);
            this.grdAvailable.Name = "grdAvailable";
            this.grdAvailable.ReadOnly = true;
            this.grdAvailable.RowSelectorPane.Visible = false;
            this.grdAvailable.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdAvailable.Size = new System.Drawing.Size(272, 178);
            this.grdAvailable.TabIndex = 16;
            this.grdAvailable.Title = "";
            this.grdAvailable.TreeLineColor = System.Drawing.Color.Gray;
            this.grdAvailable.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdAvailable_MouseDoubleClick);
            // 
            // visualGridElementStyle3
            // 
            this.visualGridElementStyle3.BackColor = System.Drawing.Color.White;
            // 
            // visualGridElementStyle4
            // 
            this.visualGridElementStyle4.BackColor = System.Drawing.Color.Beige;
            // 
            // lblSelected
            // 
            this.lblSelected.AssociatedLabel = null;
            this.lblSelected.BackColor = System.Drawing.Color.Transparent;
            this.lblSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelected.IsDataLabel = false;
            this.lblSelected.Location = new System.Drawing.Point(390, 13);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Required = false;
            this.lblSelected.Size = new System.Drawing.Size(272, 16);
            this.lblSelected.TabIndex = 23;
            this.lblSelected.Text = "Photo Required";
            this.lblSelected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAvailable
            // 
            this.lblAvailable.AssociatedLabel = null;
            this.lblAvailable.BackColor = System.Drawing.Color.Transparent;
            this.lblAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvailable.IsDataLabel = false;
            this.lblAvailable.Location = new System.Drawing.Point(8, 16);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Required = false;
            this.lblAvailable.Size = new System.Drawing.Size(272, 16);
            this.lblAvailable.TabIndex = 22;
            this.lblAvailable.Text = "No Photo Required";
            this.lblAvailable.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlDetail
            // 
            this.pnlDetail.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetail.CanGrowHorizontally = false;
            this.pnlDetail.CanGrowVertically = false;
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetail.FixedHeight = 0D;
            this.pnlDetail.FixedWidth = 0D;
            this.pnlDetail.HeightFactor = 1D;
            this.pnlDetail.Location = new System.Drawing.Point(0, 302);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(693, 4);
            this.pnlDetail.TabIndex = 12;
            this.pnlDetail.WidthFactor = 1D;
            // 
            // RequiredPhotosSelection
            // 
            this.HelpButton = true;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.RequiredPhotosSelection_HelpButtonClicked);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(693, 338);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlMiddle);
            this.Controls.Add(this.pnlDetail);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RequiredPhotosSelection";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RequiredPhotosSelection";
            this.pnlTop.ResumeLayout(false);
            this.grpSearchCriteria.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlMiddle.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.ResumeLayout(false);

		} 
		#endregion

		/// <summary>
		/// The handler only sends an Esc keystroke and shows no help itself.
		/// </summary>
		private void RequiredPhotosSelection_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string METHOD_NAME = "RequiredPhotosSelection_HelpButtonClicked()";
			try
			{
				System.Windows.Forms.SendKeys.Send("{Esc}");
			}
			catch(TortaraException ne)
			{
				// The button and grid handlers show errors themselves and keep the dialog open,
				// while the combo handlers and helper methods wrap and rethrow them.
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Tortara.Framework.Common.Error.Show( ne );
			}
			catch(Microsoft.Data.SqlClient.SqlException  se)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,se) );
			}
			catch(Exception ex)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,ex) );
			}
		}

		/// <summary>
		/// Fires on every selection change, including the resets from LoadListsAndCombos and
		/// btnClear_Click. While is_loading is set, LoadAvailableGrid and BindAvailableGrid return
		/// at once, but BindSelectedGrid still rebinds.
		/// </summary>
		private void cboCounselor_SelectedValueChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "cboCounselor_SelectedValueChanged";
			try 
			{
				// SelectedIndex -1 (nothing chosen) turns the counselor filter off. SelectedValue
				// is cast to int, so the combo must stay bound to an integer id column. The
				// filters are kept on patientFilterMgr, so counselor, clinic group and phase
				// combine.
				if (cboCounselor.SelectedIndex >= 0)
				{
					patientFilterMgr.filter_counselor = true;
					patientFilterMgr.counselor_allowed_value = (int)cboCounselor.SelectedValue;
				}
				else
				{
					patientFilterMgr.filter_counselor = false;
				}

				// Refetches from the server so the new filter takes effect; BindAvailableGrid then
				// attaches the new collection to the grid.
				LoadAvailableGrid();

				BindAvailableGrid();
				// The selected grid is rebound as well, although its data is unchanged by a filter
				// change.
				BindSelectedGrid();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,se);
			}
			catch (Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}

		}

		/// <summary>
		/// Works like the counselor handler: it updates one flag, refetches available with every
		/// current filter and rebinds both grids.
		/// </summary>
		private void cboClinicGroup_SelectedValueChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "cboClinicGroup_SelectedValueChanged";
			try 
			{
				// Same rule as the counselor combo: no selection turns the clinic group filter
				// off, and SelectedValue must be an int.
				if (cboClinicGroup.SelectedIndex >= 0)
				{
					patientFilterMgr.filter_clinic_group = true;
					patientFilterMgr.clinic_group_allowed_value = (int)cboClinicGroup.SelectedValue;
				}
				else
				{
					patientFilterMgr.filter_clinic_group = false;
				}

				LoadAvailableGrid();

				BindAvailableGrid();
				BindSelectedGrid();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,se);
			}
			catch (Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
		}

		/// <summary>
		/// The phase filter combines with the counselor and clinic group filters that are already
		/// set, because all three live on the same patientFilterMgr.
		/// </summary>
		private void cboPhase_SelectedValueChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "cboPhase_SelectedValueChanged";
			try 
			{
				// Same rule as the counselor combo: no selection turns the phase filter off, and
				// SelectedValue must be an int.
				if (cboPhase.SelectedIndex >= 0)
				{
					patientFilterMgr.filter_phase = true;
					patientFilterMgr.phase_allowed_value = (int)cboPhase.SelectedValue;
				}
				else
				{
					patientFilterMgr.filter_phase = false;
				}

				LoadAvailableGrid();

				BindAvailableGrid();
				BindSelectedGrid();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,se);
			}
			catch (Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
		}

		/// <summary>
		/// Returns the ShowDialog result. It is OK only after btnOK_Click has sent both change
		/// lists, and Cancel when btnCancel_Click or the window's close box ends the dialog. Setup
		/// errors are rethrown and the dialog is not shown.
		/// </summary>
		public DialogResult Display(string psFormTitle, SdiForm parent)
		{
			string METHOD_NAME = "Display()";
			try
			{
				// is_loading stays true until the combos are filled and reset. LoadListsAndCombos
				// fires the SelectedValueChanged handlers, and while it is set they skip loading
				// and binding the available list, which needs the filters from
				// SetAvailableFilters.
				is_loading = true;

				this.Text = psFormTitle;
				parentForm = parent;

				// Read once per opening. A preference change takes effect the next time Display
				// runs.
				sort_by = parent.appObject.Preferences.GetIntPreference(154);
				// added and removed start empty on each opening, so only changes made in this
				// session are sent.
				added = new Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoCollection();
				removed = new Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoCollection();
				// A new manager for every opening, so filter flags never carry over from an
				// earlier one.
				patientFilterMgr = new FilteredPatientCollectionClientMgr(parentForm.Server.ToString());
				// this uses patientFilterMgr - have to set that up first
				SetSelectedFilters();
				// GetPatients is called while filter_photo_required is true, so this request
				// describes the patients already marked as required. The filters are switched to
				// the available set only afterwards.
				Tortara.Framework.WebAPI.Shared.FilteredPatientCollection pts = patientFilterMgr.GetPatients();
                // The default grace visits preference is attached to the request before the fetch;
                // LoadAvailableGrid attaches it the same way to every later request.
                pts.DefaultGracePeriod = parentForm.appObject.Preferences.GetIntPreference("DefaultGraceVisitsforPhoto");
				// Task.Run moves the service call to a pool thread, and .Result blocks the UI
				// thread until it finishes. Because the call does not start on the UI thread, it
				// does not need that thread to complete. Every service call in this form uses the
				// same pattern.
				selected = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Patient.PatientPhotos.PatientPhotoCollectionServiceWrapper.GetCollection(pts)).Result;
				// Resets the filters for every later query. From here on GetPatients is called
				// only through LoadAvailableGrid, with these flags plus any combo filters.
				SetAvailableFilters();
				// selected must be loaded and bound before LoadListsAndCombos. The combo handlers
				// it triggers call BindSelectedGrid even while is_loading is set.
				BindSelectedGrid();

				// Fills the combos from the server and clears their selection. The handlers this
				// fires change only the filter flags, because is_loading is still true.
				LoadListsAndCombos();

				// Cleared only here. If any earlier step throws, it stays true and the dialog is
				// never shown.
				is_loading = false;

				// First fetch of the available list, with every combo filter off and the
				// photo-required patients already in selected to be excluded.
				LoadAvailableGrid();
				BindAvailableGrid();

				// Blocks here until OK, Cancel or the close box ends the dialog; the collections
				// stay in memory for that whole time.
				return this.ShowDialog( this.Parent );
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,se);
			}
			catch (Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
		}

		/// <summary>
		/// Clears the combo filters and the photo-required filter. Active patients only stays on
		/// for both lists.
		/// </summary>
		private void SetAvailableFilters()
		{
			string METHOD_NAME = "SetAvailableFilters()";
			try
			{
				patientFilterMgr.filter_active_patients_only = true;
				patientFilterMgr.filter_clinic_group = false;
				patientFilterMgr.filter_counselor = false;
				patientFilterMgr.filter_phase = false;
				patientFilterMgr.filter_photo_required = false;				
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,se);
			}
			catch (Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
		}

		/// <summary>
		/// Same flags as SetAvailableFilters except filter_photo_required. Display sets it only for
		/// the one query of the photo-required list.
		/// </summary>
		private void SetSelectedFilters()
		{
			string METHOD_NAME = "SetSelectedFilters()";
			try
			{
				patientFilterMgr.filter_active_patients_only = true;
				patientFilterMgr.filter_clinic_group = false;
				patientFilterMgr.filter_counselor = false;
				patientFilterMgr.filter_phase = false;
				patientFilterMgr.filter_photo_required = true;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,se);
			}
			catch (Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
		}

		private void BindAvailableGrid()
		{
			string METHOD_NAME = "BindAvailableGrid()";
			try
			{
				// Skipped during Display's setup, while available is still null, and during
				// btnClear_Click's combo resets.
				if (is_loading)
				{
					return;
				}

				// Removes any property bindings on the grid before its data source is replaced.
				this.grdAvailable.DataBindings.Clear();

				// The source change, column setup and sort are made between BeginInit and EndInit
				// so that the grid applies them as one update.
				this.grdAvailable.BeginInit();
				this.grdAvailable.DataSource = available;
				// BindingContext keeps one CurrencyManager per data source. LoadAvailableGrid
				// replaces available with a new collection, so the manager is fetched again on
				// every bind; Add reads its Position.
				cmAvailable = (CurrencyManager)this.BindingContext[available];
				cmAvailable.Refresh();

				// Column keys are the PatientPhotoItem property names. Only DisplayID and Name are
				// shown in this grid.
				this.grdAvailable.Columns["ID"].Visible = false;
				this.grdAvailable.Columns["ID"].Title = "patient_id";
				this.grdAvailable.Columns["ID"].VisibleIndex = 1;

				this.grdAvailable.Columns["DisplayID"].Visible = true;
				this.grdAvailable.Columns["DisplayID"].Title = "ID";
				this.grdAvailable.Columns["DisplayID"].VisibleIndex = 2;

				this.grdAvailable.Columns["Name"].Visible = true;
				this.grdAvailable.Columns["Name"].Title = "Name";
				this.grdAvailable.Columns["Name"].VisibleIndex = 3;

				this.grdAvailable.Columns["GracePeriod"].Visible = false;
				this.grdAvailable.Columns["GracePeriod"].Title = "Default Grace Period";
				this.grdAvailable.Columns["GracePeriod"].VisibleIndex = 4;

				this.grdAvailable.Columns["VisitsRemaining"].Visible = false;
				this.grdAvailable.Columns["VisitsRemaining"].Title = "Grace Period";
				this.grdAvailable.Columns["VisitsRemaining"].VisibleIndex = 6;


				this.grdAvailable.Columns["PhotoRequired"].Visible = false;
				this.grdAvailable.Columns["PhotoRequired"].Title = "Photo Required";
				this.grdAvailable.Columns["PhotoRequired"].VisibleIndex = 7;


				// The sort is rebuilt from sort_by on every bind, so rows appear in ID or name
				// order however the underlying collection is ordered.
				this.grdAvailable.SortedColumns.Clear();
				if (sort_by == 1)
				{
					this.grdAvailable.SortedColumns.Add("DisplayID");
				}
				else
				{
					this.grdAvailable.SortedColumns.Add("Name");
				}

				this.grdAvailable.EndInit();

				this.grdAvailable.Columns["DisplayID"].Width = this.grdAvailable.Columns["DisplayID"].GetFittedWidth();
				// Name takes the width left after the fitted ID column and a fixed 19 pixels. With
				// a 272-pixel grid and a 60-pixel ID column, Name gets 193. The widths are set
				// after EndInit so GetFittedWidth runs once the new data source is in place.
				this.grdAvailable.Columns["Name"].Width = this.grdAvailable.Width - this.grdAvailable.Columns["DisplayID"].Width - 19;
			
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,se);
			}
			catch (Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
		}

		/// <summary>
		/// Has no is_loading check, unlike BindAvailableGrid, so it runs during setup as well.
		/// selected must therefore be loaded before any combo handler can fire.
		/// </summary>
		private void BindSelectedGrid()
		{
			string METHOD_NAME = "BindSelectedGrid()";
			try
			{
				this.grdSelected.DataBindings.Clear();

				this.grdSelected.BeginInit();
				this.grdSelected.DataSource = selected;
				// Fetched again on each bind, so Remove and btnEdit_Click always read the manager
				// of the collection that is currently bound.
				cmSelected = (CurrencyManager)this.BindingContext[selected];
				cmSelected.Refresh();

				this.grdSelected.Columns["ID"].Visible = false;
				this.grdSelected.Columns["ID"].Title = "patient_id";
				this.grdSelected.Columns["ID"].VisibleIndex = 1;

				this.grdSelected.Columns["DisplayID"].Visible = true;
				this.grdSelected.Columns["DisplayID"].Title = "ID";
				this.grdSelected.Columns["DisplayID"].VisibleIndex = 2;

				this.grdSelected.Columns["Name"].Visible = true;
				this.grdSelected.Columns["Name"].Title = "Name";
				this.grdSelected.Columns["Name"].VisibleIndex = 3;

				this.grdSelected.Columns["GracePeriod"].Visible = false;
				this.grdSelected.Columns["GracePeriod"].Title = "Default Grace Period";
				this.grdSelected.Columns["GracePeriod"].VisibleIndex = 4;

				// In this grid the VisitsRemaining column is shown, titled Grace Period, so staff
				// see the value they change with btnEdit.
				this.grdSelected.Columns["VisitsRemaining"].Visible = true;
				this.grdSelected.Columns["VisitsRemaining"].Title = "Grace Period";
				this.grdSelected.Columns["VisitsRemaining"].VisibleIndex = 5;


				this.grdSelected.Columns["PhotoRequired"].Visible = false;
				this.grdSelected.Columns["PhotoRequired"].Title = "Photo Required";
				this.grdSelected.Columns["PhotoRequired"].VisibleIndex = 6;

				this.grdSelected.SortedColumns.Clear();
				if (sort_by == 1)
				{
					this.grdSelected.SortedColumns.Add("DisplayID");
				}
				else
				{
					this.grdSelected.SortedColumns.Add("Name");
				}

				this.grdSelected.EndInit();

				this.grdSelected.Columns["DisplayID"].Width = this.grdSelected.Columns["DisplayID"].GetFittedWidth();
				// The grace period column is fitted to its content before Name takes the remaining
				// width.
				this.grdSelected.Columns["VisitsRemaining"].Width = this.grdSelected.Columns["VisitsRemaining"].GetFittedWidth();
				// Same rule, with the grace period column also taken off: 272 - 60 - 40 - 19
				// leaves 153 for Name.
				this.grdSelected.Columns["Name"].Width = this.grdSelected.Width - this.grdSelected.Columns["VisitsRemaining"].Width - this.grdSelected.Columns["DisplayID"].Width - 19;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,se);
			}
			catch (Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
		}

		/// <summary>
		/// Each combo is filled with an integer id as its value and a text column as its display,
		/// from a named view or table; the SelectedValueChanged handlers cast that id to int.
		/// </summary>
		private void LoadListsAndCombos()
		{
			string METHOD_NAME = "LoadListsAndCombos()";
			try
			{
				// The wait cursor is restored in finally, even when a fill throws.
				this.Cursor = Cursors.WaitCursor;

				//Fill combos
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(	this.parentForm.Server, 
																				"id", 
																				"full_name", 
																				"counselors_v", 
																				this.cboCounselor);

				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(	this.parentForm.Server, 
																				"id", 
																				"description", 
																				"phase_types_t", 
																				this.cboPhase);

				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(	this.parentForm.Server, 
																				"group_id", 
																				"group_name", 
																				"common_clinic_group_types_t", 
																				this.cboClinicGroup);

				// Starting with no selection leaves every combo filter off, matching
				// SetAvailableFilters. Each assignment fires the combo's SelectedValueChanged
				// handler, so callers set is_loading first.
				cboCounselor.SelectedIndex = -1;
				cboClinicGroup.SelectedIndex = -1;
				cboPhase.SelectedIndex = -1;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,se);
			}
			catch (Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Refetches the available patients with the current filters and the default grace period
		/// preference. Does nothing while is_loading is set.
		/// </summary>
		private void LoadAvailableGrid()
		{
			string METHOD_NAME = "LoadAvailableGrid()";
			try
			{
				// Returns before any server call while is_loading is set, and available keeps its
				// previous value.
				if (is_loading)
				{
					return;
				}

				this.Cursor = Cursors.WaitCursor;
				// Uses whatever flags patientFilterMgr holds at this point: active patients only,
				// photo-required off, plus any combo filters that are set.
				Tortara.Framework.WebAPI.Shared.FilteredPatientCollection pts = patientFilterMgr.GetPatients();
				pts.DefaultGracePeriod = parentForm.appObject.Preferences.GetIntPreference("DefaultGraceVisitsforPhoto");
				// available is replaced rather than merged, so the loop below has to take out
				// again every patient that Add moved in memory.
				available = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Patient.PatientPhotos.PatientPhotoCollectionServiceWrapper.GetCollection(pts)).Result;

				// Drops every patient already in selected, including ones added in this session
				// but not yet saved, so a patient never appears in both grids. The i-- keeps the
				// index on the item that shifted into the emptied slot: with A, B, C and B
				// selected, B is removed at i = 1 and C is examined next, also at i = 1.
				for (int i = 0; i < available.Count; i++)
				{
					if (selected.Contains(available[i].ID))
					{
						available.Remove(available[i]);
						i--;
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,se);
			}
			catch (Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Moves the current row of the available grid into selected and records the change.
		/// Callers rebind afterwards, because this only changes the collections and the selection.
		/// </summary>
		private void Add()
		{
			string METHOD_NAME = "Add";
			try
			{
				// Needs a valid current item and at least one selected grid row. If either is
				// missing nothing moves, which the Add All loop notices as an unchanged count.
				if ((cmAvailable.Position >= 0) && (cmAvailable.Current != null) && 
					(this.grdAvailable.SelectedRows.Count > 0))
				{
					Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoItem selectedPatient = (Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoItem) cmAvailable.Current;
					// Moving back a patient removed earlier in this session cancels that removal
					// instead of recording an add. A patient is then never in both added and
					// removed, and OK sends only the net changes.
					if (removed.Contains(selectedPatient.ID))
					{
						removed.Remove(selectedPatient.ID);						
					}
					else
					{
						added.Add(selectedPatient);
					}
					// Position and Count are read before the lists change, so the reselect below
					// works from the old layout, where currentCount still includes the row being
					// moved.
					int currentIndex = cmAvailable.Position;
					int currentCount = cmAvailable.Count;
					// Checks by ID so that selected gets no duplicate and the removal from
					// available is skipped when the ID is already gone.
					if (!selected.Contains(selectedPatient.ID))
					{
						selected.Add(selectedPatient);
					}
					if (available.Contains(selectedPatient.ID))
					{
						available.Remove(selectedPatient.ID);
					}
					// Reselects a neighbour so the next Add has a current row. If the last row was
					// taken, the previous one is selected; otherwise the same index now holds the
					// row that followed. Example with five rows: taking index 4 selects index 3,
					// and taking index 2 selects index 2, the row formerly at 3. When the list is
					// now empty, nothing is selected.
					if (cmAvailable.Count > 0)
					{
						if (currentIndex == currentCount - 1)
						{
							this.grdAvailable.SelectedRows.Clear();
							this.grdAvailable.SelectedRows.Add(this.grdAvailable.DataRows[currentIndex - 1]);
							this.grdAvailable.FirstVisibleRow = this.grdAvailable.DataRows[currentIndex - 1];				
							this.cmAvailable.Position = currentIndex - 1;
							
						}
						else
						{
							this.grdAvailable.SelectedRows.Clear();
							this.grdAvailable.SelectedRows.Add(this.grdAvailable.DataRows[currentIndex]);
							this.grdAvailable.FirstVisibleRow = this.grdAvailable.DataRows[currentIndex];				
							this.cmAvailable.Position = currentIndex;
						}
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,se);
			}
			catch (Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
		}

		/// <summary>
		/// Mirrors Add for the selected grid. The reselect changes only the grid's selection, and
		/// callers reload available so that the patient can show there again.
		/// </summary>
		private void Remove()
		{
			string METHOD_NAME = "Remove";
			try
			{
				if ((cmSelected.Position >= 0) && (cmSelected.Current != null) && 
					(this.grdSelected.SelectedRows.Count > 0))
				{
					Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoItem removedPatient = (Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoItem) cmSelected.Current;
					// Mirror of Add: a patient added in this session is simply dropped from added,
					// so nothing is sent for it. Otherwise the removal is recorded.
					if (added.Contains(removedPatient.ID))
					{
						added.Remove(removedPatient.ID);
					}
					else
					{
						removed.Add(removedPatient);
					}
					// Taken before the removal, so a count of 1 means the list is now empty and no
					// row is reselected.
					int currentIndex = cmSelected.Position;
					int currentCount = cmSelected.Count;
					// Removes the item object itself. The patient goes back into available only
					// when the caller runs LoadAvailableGrid.
					selected.Remove(removedPatient);
					if (cmSelected.Count > 0)
					{
						if (currentIndex == currentCount - 1)
						{
							this.grdSelected.SelectedRows.Clear();
							this.grdSelected.SelectedRows.Add(this.grdSelected.DataRows[currentIndex - 1]);
							this.grdSelected.FirstVisibleRow = this.grdSelected.DataRows[currentIndex - 1];				
							
						}
						else
						{
							this.grdSelected.SelectedRows.Clear();
							this.grdSelected.SelectedRows.Add(this.grdSelected.DataRows[currentIndex]);
							this.grdSelected.FirstVisibleRow = this.grdSelected.DataRows[currentIndex];	
						}
					}
						
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,se);
			}
			catch (Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnClear_Click()";
			try
			{
				// While is_loading is set, each combo's SelectedValueChanged handler still clears
				// its filter flag on patientFilterMgr but skips the server reload. The three
				// resets therefore cost one reload afterwards instead of three.
				is_loading = true;
				cboClinicGroup.SelectedIndex = -1;
				cboCounselor.SelectedIndex = -1;
				cboPhase.SelectedIndex = -1;
				is_loading = false;
				// One reload with every combo filter off. selected is not rebound because it was
				// not touched.
				LoadAvailableGrid();
				BindAvailableGrid();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,se);
			}
			catch (Exception ex)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,ex);
			}
		}

		/// <summary>
		/// Add already took the patient out of available, so no server call is made; errors are
		/// shown and the dialog stays open.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnAdd_Click()";
			try
			{
				Add();
				// Add already took the patient out of available, so the grid is only rebound here,
				// not reloaded.
				BindAvailableGrid();
				BindSelectedGrid();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Tortara.Framework.Common.Error.Show( ne );
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,se) );
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,ex) );
			}
		}

		private void btnAddAll_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnAddAll_Click()";
			try
			{
                // Each pass relies on Add leaving a row selected in grdAvailable, because Add only
                // moves the current, selected row.
                if (this.grdAvailable.SelectedRows.Count == 0 && this.grdAvailable.DataRows.Count > 0)
                {
                    this.grdAvailable.SelectedRows.Add(this.grdAvailable.DataRows[0]);
                    this.cmAvailable.Position = 0;
                }
                // Stops when available is empty or an Add moves nothing, so a missing selection
                // cannot loop forever. With three rows and index 0 selected, each pass takes index
                // 0 and selects the row that moved up into it, until the last pass leaves the list
                // empty.
                while (available.Count > 0)
                {
                    int countBefore = available.Count;
                    Add();
                    if (available.Count == countBefore)
                    {
                        break;
                    }
                }
				// Rebinds only, with no reload, because every listed patient has moved into
				// selected.
				BindAvailableGrid();
				BindSelectedGrid();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Tortara.Framework.Common.Error.Show( ne );
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,se) );
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,ex) );
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnRemove_Click()";
			try
			{
				Remove();
                // The available list is reloaded from the server so the removed patient shows
                // again when it matches the current filters.
                LoadAvailableGrid();
                BindAvailableGrid();
                BindSelectedGrid();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Tortara.Framework.Common.Error.Show( ne );
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,se) );
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,ex) );
			}
		}

		private void btnRemoveAll_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnRemoveAll_Click";
			try
			{
                // Each pass relies on Remove leaving a row selected in grdSelected, because Remove
                // only moves the current, selected row.
                if (this.grdSelected.SelectedRows.Count == 0 && this.grdSelected.DataRows.Count > 0)
                {
                    this.grdSelected.SelectedRows.Add(this.grdSelected.DataRows[0]);
                    this.cmSelected.Position = 0;
                }
                // Same stop rule as Add All: the loop ends on an empty list or on a pass that
                // removes nothing.
                while (selected.Count > 0)
                {
                    int countBefore = selected.Count;
                    Remove();
                    if (selected.Count == countBefore)
                    {
                        break;
                    }
                }
                // The reload brings removed patients back into available wherever they match the
                // current filters.
                LoadAvailableGrid();
                BindAvailableGrid();
                BindSelectedGrid();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Tortara.Framework.Common.Error.Show( ne );
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,se) );
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,ex) );
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnCancel_Click()";
			try
			{
				// Hitting cancel means NOT saving ANY changes made
				this.DialogResult = DialogResult.Cancel;
				// Nothing is sent before OK, so closing the dialog drops added and removed along
				// with the form.
				this.Close();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Tortara.Framework.Common.Error.Show( ne );
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,se) );
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,ex) );
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnOK_Click()";
			try
			{
				// Only this handler sends changes. PhotoRequired is set on each item before its
				// list is sent: added with true, removed with false. The two lists go out as
				// separate calls in that order, and each .Result waits for its call before the
				// next step.
				foreach (Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoItem item in added)
                {
					item.PhotoRequired = true;
                }
				// The returned value is not used. If the second call throws, added has already
				// been sent, and the error is shown with the dialog still open.
				_ = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Patient.PatientPhotos.PatientPhotoCollectionServiceWrapper.UpdatePatientPhotos(added)).Result;
				foreach (Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoItem item in removed)
                {
					item.PhotoRequired = false;
                }
				_ = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Patient.PatientPhotos.PatientPhotoCollectionServiceWrapper.UpdatePatientPhotos(removed)).Result;

				// Set only after both calls return, so Display returns OK only when both lists
				// were sent.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Tortara.Framework.Common.Error.Show( ne );
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,se) );
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,ex) );
			}		
		}


		/// <summary>
		/// Unlike btnAdd_Click, this refetches available from the server after Add; the moved
		/// patient stays out because it is now in selected.
		/// </summary>
		private void grdAvailable_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string METHOD_NAME = "grdAvailable_MouseDoubleClick";
			try
			{
				Add();

				this.LoadAvailableGrid();
				this.BindAvailableGrid();
				this.BindSelectedGrid();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Tortara.Framework.Common.Error.Show( ne );
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,se) );
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,ex) );
			}
		}

		/// <summary>
		/// Same steps as btnRemove_Click: remove, reload available from the server, then rebind
		/// both grids.
		/// </summary>
		private void grdSelected_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string METHOD_NAME = "grdSelected_MouseDoubleClick";
			try
			{
				Remove();

				this.LoadAvailableGrid();
				this.BindAvailableGrid();
				this.BindSelectedGrid();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Tortara.Framework.Common.Error.Show( ne );
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,se) );
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,ex) );
			}
		}

		/// <summary>
		/// Acts on cmSelected.Current. When selected is empty, reading Current throws, and the
		/// catch below shows the error.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnEdit_Click()";
			try
			{
				PatientPhotoGracePeriod frm = new PatientPhotoGracePeriod();
				// Edits the current row of grdSelected. cmSelected is set by BindSelectedGrid,
				// which Display always calls before the dialog is shown.
				Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoItem item2 = frm.Display(parentForm, (Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoItem)cmSelected.Current);
				// When the grace period is saved, the returned item replaces the one with the same
				// ID in selected. If the patient was added in this session, it also replaces the
				// one in added, so OK sends the edited values.
				if (frm.saved)
				{
					selected.Remove(item2.ID);
					selected.Add(item2);
					if (added.Contains(item2.ID))
					{
						added.Remove(item2.ID);
						added.Add(item2);
					}
				}
				// Rebound whether or not the edit was saved.
				BindSelectedGrid();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Tortara.Framework.Common.Error.Show( ne );
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,se) );
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,METHOD_NAME,ex) );
			}
		}

    }
	#endregion
}

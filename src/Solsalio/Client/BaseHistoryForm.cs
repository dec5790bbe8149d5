/*
 * A base child form that shows a read-only history grid for the current patient, with
 * previous/next paging and an optional grouping header. InitForm finds the hosting MainForm,
 * either directly or through a PopupDialog, and copies the patient ID and code tables from it.
 * Each RetrieveData overload fetches a DataSet with commandObjects.cmdSelectProc and records the
 * parameters it used. It then binds table 0 to the grid and reads the total row count from table 1
 * to set the paging label and links. The base paging handlers only move currentPage and fetch
 * nothing, so reloading a page is left to the virtual overrides.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Xceed.Grid;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Microsoft.Data.SqlClient;
using System.Collections;
using System.Threading.Tasks;

namespace Solsalio.Client {
	public class BaseHistoryForm : PriroNixChildDoc, ISolsalioForm {
		protected Tortara.Framework.Controls.NPanel pnlButtons;
		protected Tortara.Framework.Controls.NPanel pnlCriteria;
		protected Tortara.Framework.Controls.NButton btnClose;

		private System.ComponentModel.IContainer components;
		protected System.Data.DataSet dataSet;
		/// <summary>
		/// InitGrid applies entry i to grid column i, so the order of this array must match the
		/// grid's column order.
		/// </summary>
		protected ColumnInfo[] columnInfo;
		/// <summary>
		/// cmdSelectProc is the select command every RetrieveData overload sends, so it must be set
		/// before any fetch.
		/// </summary>
		protected CommandObjects commandObjects;
		protected int gridColumnCount;
		int _patientID;
		/// <summary>
		/// Each RetrieveData overload records its arguments here or in savedSQLParameters and
		/// clears the other one; the parameterless overload clears both.
		/// </summary>
		public object[] savedParameters;
		public SqlParameter[] savedSQLParameters;
		protected CodeTable ctCodeTables;

		MainForm _mainForm;

		string CLASS_NAME = "BaseHistoryForm";

		/// <summary>
		/// Set only by InitForm when the form sits in a PopupDialog; btnClose then closes that
		/// dialog instead of the form.
		/// </summary>
		protected PopupDialog popupForm;
		protected Tortara.Framework.Controls.NPanel pnlPaging;
		protected Tortara.Framework.Controls.NPanel pnlGrid;
		protected Tortara.Framework.Controls.NGroupBox grpGrid;
		protected Tortara.Framework.Controls.NGrid grdHistory;
		protected Xceed.Grid.DataRow dataRowTemplate1;
		protected Xceed.Grid.GroupByRow groupByRow1;
		protected Xceed.Grid.ColumnManagerRow columnManagerRow1;
		protected Tortara.Framework.Controls.NLinkLabel linkPrevious;
		protected Tortara.Framework.Controls.NLinkLabel linkNext;
		protected Tortara.Framework.Controls.NLabel lblPageInfo;
		protected Tortara.Framework.Controls.NCheckBox chkShowGroupByRow;

		/// <summary>
		/// The page number starts at 1; together with pageSize (60 rows) it only drives the label
		/// and link arithmetic in SetNavigationControls.
		/// </summary>
		protected int currentPage = 1;
		protected int pageSize = 60;


		public BaseHistoryForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.pnlButtons = new Tortara.Framework.Controls.NPanel();
			this.chkShowGroupByRow = new Tortara.Framework.Controls.NCheckBox();
			this.btnClose = new Tortara.Framework.Controls.NButton();
			this.pnlCriteria = new Tortara.Framework.Controls.NPanel();
			this.pnlPaging = new Tortara.Framework.Controls.NPanel();
			this.linkPrevious = new Tortara.Framework.Controls.NLinkLabel();
			this.linkNext = new Tortara.Framework.Controls.NLinkLabel();
			this.lblPageInfo = new Tortara.Framework.Controls.NLabel();
			this.pnlGrid = new Tortara.Framework.Controls.NPanel();
			this.grpGrid = new Tortara.Framework.Controls.NGroupBox();
			this.grdHistory = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.pnlButtons.SuspendLayout();
			this.pnlPaging.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			this.grpGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.AssociatedLabel = null;
			this.pnlButtons.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlButtons.CanGrowHorizontally = true;
			this.pnlButtons.CanGrowVertically = false;
			this.pnlButtons.Controls.Add(this.chkShowGroupByRow);
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.FixedHeight = 0;
			this.pnlButtons.FixedWidth = 0;
			this.pnlButtons.HeightFactor = 1;
			this.pnlButtons.Location = new System.Drawing.Point(0, 464);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Required = false;
			this.pnlButtons.Size = new System.Drawing.Size(788, 30);
			this.pnlButtons.TabIndex = 0;
			this.pnlButtons.WidthFactor = 1;
			// 
			// chkShowGroupByRow
			// 
			this.chkShowGroupByRow.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.chkShowGroupByRow.AssociatedLabel = null;
			this.chkShowGroupByRow.AutoSize = true;
			this.chkShowGroupByRow.IsDirty = false;
			this.chkShowGroupByRow.Location = new System.Drawing.Point(16, 6);
			this.chkShowGroupByRow.Name = "chkShowGroupByRow";
			this.chkShowGroupByRow.Required = false;
			this.chkShowGroupByRow.Size = new System.Drawing.Size(137, 17);
			this.chkShowGroupByRow.TabIndex = 54;
			this.chkShowGroupByRow.Text = "Show Grouping Header";
			this.chkShowGroupByRow.CheckedChanged += new System.EventHandler(this.chkShowGroupByRow_CheckedChanged);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.AssociatedLabel = null;
			this.btnClose.AssociatedMenuName = null;
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(704, 2);
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// pnlCriteria
			// 
			this.pnlCriteria.AssociatedLabel = null;
			this.pnlCriteria.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlCriteria.CanGrowHorizontally = true;
			this.pnlCriteria.CanGrowVertically = false;
			this.pnlCriteria.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlCriteria.FixedHeight = 0;
			this.pnlCriteria.FixedWidth = 0;
			this.pnlCriteria.HeightFactor = 1;
			this.pnlCriteria.Location = new System.Drawing.Point(0, 0);
			this.pnlCriteria.Name = "pnlCriteria";
			this.pnlCriteria.Required = false;
			this.pnlCriteria.Size = new System.Drawing.Size(788, 9);
			this.pnlCriteria.TabIndex = 1;
			this.pnlCriteria.WidthFactor = 1;
			// 
			// pnlPaging
			// 
			this.pnlPaging.AssociatedLabel = null;
			this.pnlPaging.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlPaging.CanGrowHorizontally = true;
			this.pnlPaging.CanGrowVertically = false;
			this.pnlPaging.Controls.Add(this.linkPrevious);
			this.pnlPaging.Controls.Add(this.linkNext);
			this.pnlPaging.Controls.Add(this.lblPageInfo);
			this.pnlPaging.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlPaging.FixedHeight = 0;
			this.pnlPaging.FixedWidth = 0;
			this.pnlPaging.HeightFactor = 1;
			this.pnlPaging.Location = new System.Drawing.Point(0, 434);
			this.pnlPaging.Name = "pnlPaging";
			this.pnlPaging.Required = false;
			this.pnlPaging.Size = new System.Drawing.Size(788, 30);
			this.pnlPaging.TabIndex = 58;
			this.pnlPaging.WidthFactor = 1;
			// 
			// linkPrevious
			// 
			this.linkPrevious.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.linkPrevious.AssociatedLabel = null;
			this.linkPrevious.Location = new System.Drawing.Point(250, 7);
			this.linkPrevious.Name = "linkPrevious";
			this.linkPrevious.Required = false;
			this.linkPrevious.Size = new System.Drawing.Size(80, 13);
			this.linkPrevious.TabIndex = 8;
			this.linkPrevious.TabStop = true;
			this.linkPrevious.Text = "previous";
			this.linkPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.linkPrevious.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPrevious_LinkClicked);
			// 
			// linkNext
			// 
			this.linkNext.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.linkNext.AssociatedLabel = null;
			this.linkNext.Location = new System.Drawing.Point(483, 7);
			this.linkNext.Name = "linkNext";
			this.linkNext.Required = false;
			this.linkNext.Size = new System.Drawing.Size(54, 13);
			this.linkNext.TabIndex = 9;
			this.linkNext.TabStop = true;
			this.linkNext.Text = "next";
			this.linkNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.linkNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNext_LinkClicked);
			// 
			// lblPageInfo
			// 
			this.lblPageInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblPageInfo.AssociatedLabel = null;
			this.lblPageInfo.IsDataLabel = false;
			this.lblPageInfo.Location = new System.Drawing.Point(335, 7);
			this.lblPageInfo.Name = "lblPageInfo";
			this.lblPageInfo.Required = false;
			this.lblPageInfo.Size = new System.Drawing.Size(150, 16);
			this.lblPageInfo.TabIndex = 7;
			this.lblPageInfo.Text = "0 - 0 of 0";
			this.lblPageInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlGrid
			// 
			this.pnlGrid.AssociatedLabel = null;
			this.pnlGrid.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlGrid.CanGrowHorizontally = true;
			this.pnlGrid.CanGrowVertically = false;
			this.pnlGrid.Controls.Add(this.grpGrid);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.FixedHeight = 0;
			this.pnlGrid.FixedWidth = 0;
			this.pnlGrid.HeightFactor = 1;
			this.pnlGrid.Location = new System.Drawing.Point(0, 9);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new System.Windows.Forms.Padding(8);
			this.pnlGrid.Required = false;
			this.pnlGrid.Size = new System.Drawing.Size(788, 425);
			this.pnlGrid.TabIndex = 59;
			this.pnlGrid.WidthFactor = 1;
			// 
			// grpGrid
			// 
			this.grpGrid.AssociatedLabel = null;
			this.grpGrid.CanGrowHorizontally = false;
			this.grpGrid.CanGrowVertically = false;
			this.grpGrid.Controls.Add(this.grdHistory);
			this.grpGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpGrid.FixedHeight = 0;
			this.grpGrid.FixedWidth = 0;
			this.grpGrid.HeightFactor = 1;
			this.grpGrid.Location = new System.Drawing.Point(8, 8);
			this.grpGrid.Name = "grpGrid";
			this.grpGrid.Required = false;
			this.grpGrid.Size = new System.Drawing.Size(772, 409);
			this.grpGrid.TabIndex = 0;
			this.grpGrid.TabStop = false;
			this.grpGrid.Text = "History";
			this.grpGrid.WidthFactor = 1;
			// 
			// grdHistory
			// 
			this.grdHistory.AllowCellNavigation = false;
			this.grdHistory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdHistory.DataRowTemplate = this.dataRowTemplate1;
			this.grdHistory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdHistory.FixedHeaderRows.Add(this.groupByRow1);
			this.grdHistory.FixedHeaderRows.Add(this.columnManagerRow1);
			this.grdHistory.Location = new System.Drawing.Point(3, 16);
			this.grdHistory.Name = "grdHistory";
			this.grdHistory.ReadOnly = true;
			this.grdHistory.RowSelectorPane.Visible = false;
			this.grdHistory.SelectionBackColor = System.Drawing.Color.SteelBlue;
			this.grdHistory.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdHistory.Size = new System.Drawing.Size(766, 390);
			this.grdHistory.TabIndex = 6;
			this.grdHistory.UIStyle = Xceed.UI.UIStyle.Standard;
			// 
			// BaseHistoryForm
			// 
			this.Controls.Add(this.pnlGrid);
			this.Controls.Add(this.pnlPaging);
			this.Controls.Add(this.pnlCriteria);
			this.Controls.Add(this.pnlButtons);
			this.Name = "BaseHistoryForm";
			this.Resize += new System.EventHandler(this.BaseHistoryForm_Resize);
			this.pnlButtons.ResumeLayout(false);
			this.pnlButtons.PerformLayout();
			this.pnlPaging.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			this.grpGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Button Methods

		/// <summary>
		/// A null Tag makes ToString throw; that lands in the general catch and is shown as an
		/// error rather than closing the form.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e) {
			string METHOD_NAME = "btnClose_Click()";

			try {
				if(popupForm!=null) 
					popupForm.Close();
				else
					Close(Tag.ToString());
			}
			catch(TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch(SqlException e1) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e1));
			}
			catch(Exception e2) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e2));
			}
		}
		#endregion

		#region Paging
		/// <summary>
		/// Worked example: page 3, size 60, total 150 gives start 121 and end min(180,150)=150, so
		/// the label reads "121 - 150 of 150", previous shows and next hides. Page 1 with total 0
		/// gives "1 - 0 of 0", and the label is hidden.
		/// </summary>
		public void SetNavigationControls() {
			string METHOD_NAME = "SetNavigationControls";

			try {
				lblPageInfo.AutoSize = false;
				int totalRecords = 0,
					temppageno = currentPage,
					temppagesize = pageSize,
					startrecord = 1,
					endrecord = pageSize;

				// Table 1, row 0, column 0 must hold a boxed int total; any other type fails the
				// cast and is rethrown wrapped.
				if (dataSet != null)
					totalRecords = (int)dataSet.Tables[1].Rows[0][0];

				if (temppageno > 1) {
					startrecord = ((temppageno - 1) * temppagesize) + 1;
					if ((temppageno * temppagesize) < totalRecords)
						endrecord = temppageno * temppagesize;
					else
						endrecord = totalRecords;
					linkPrevious.Visible = true;
				}
				else {
					if (endrecord > totalRecords)
						endrecord = totalRecords;
					linkPrevious.Visible = false;
				}
				// The next link is the only upper bound on paging, because linkNext_LinkClicked
				// itself never checks the total.
				if (endrecord < totalRecords)
					linkNext.Visible = true;
				else
					linkNext.Visible = false;

				lblPageInfo.Text = startrecord.ToString("#,##0") +" - "+ endrecord.ToString("#,##0") + " of " + totalRecords.ToString("#,##0");
				// With both links hidden the data fits on one page, so the range label is hidden
				// as well.
				if (linkPrevious.Visible || linkNext.Visible)
					lblPageInfo.Visible = true;
				else
					lblPageInfo.Visible = false;
			}
			catch(TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch(SqlException e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch(Exception e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

		/// <summary>
		/// Only advances the page number; it neither re-fetches nor refreshes the label, so an
		/// override must do both.
		/// </summary>
		protected virtual void linkNext_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			string METHOD_NAME = "linkNext_LinkClicked";

			try {
				currentPage++;
			}
			catch(TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch(SqlException e1) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e1));
			}
			catch(Exception e2) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e2));
			}
		}

		protected virtual void linkPrevious_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			string METHOD_NAME = "linkPrevious_LinkClicked";

			try {
				// Keeps the page number from going below 1 even if the link is clicked while on
				// the first page.
				if(currentPage > 1)
					currentPage--;
			}
			catch(TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch(SqlException e1) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e1));
			}
			catch(Exception e2) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e2));
			}
		}
		#endregion

		#region Form Data Methods - data retrieval, binding
		protected virtual void InitForm() {
			string METHOD_NAME = "InitForm()";

			try {
				// The exact type is compared, so a class derived from PopupDialog falls into the
				// else branch and is cast through SdiParent instead.
				if(typeof(PopupDialog) == this.ParentForm.GetType()) {
					popupForm = (PopupDialog)this.ParentForm;
					MainSDIForm = (MainForm)popupForm.SdiParent;
				}
				else 
					MainSDIForm = (MainForm)this.SdiParent;

				// ParentForm and the resolved MainForm must both be non-null here, or the
				// exception is rethrown wrapped.
				PatientID = MainSDIForm.CurrentPatientID;
				ctCodeTables = MainSDIForm.appObject.CodeTables;
				// Places the paging controls above any others in pnlPaging so they stay clickable.
				this.linkNext.BringToFront();
				this.linkPrevious.BringToFront();
				this.lblPageInfo.BringToFront();
			}
			catch(TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch(SqlException e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch(Exception e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

		protected virtual void RetrieveData() {
			string METHOD_NAME = "RetrieveData()";
			try {
				// The finally block restores the default cursor even when the fetch or binding
				// throws.
				this.Cursor = Cursors.WaitCursor;

				savedParameters = null;
				savedSQLParameters = null;
				// Result blocks the UI thread until the service returns; a failure arrives as an
				// AggregateException and is wrapped by the general catch.
				dataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(commandObjects.cmdSelectProc, false)).Result;
				// BindGrid runs before SetNavigationControls, and both read the freshly fetched
				// dataSet.
				BindGrid();
				SetNavigationControls();
			}
			catch(TortaraException e) {
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch(SqlException e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch(Exception e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			finally {
				this.Cursor = Cursors.Default;
			}
		}

		protected virtual void RetrieveData(params SqlParameter[] parameters) {
			string METHOD_NAME = "RetrieveData(SqlParameter[])";
			ArrayList arrayParameters = new ArrayList();

			try {
				this.Cursor = Cursors.WaitCursor;

				savedSQLParameters = parameters;
				savedParameters = null;

				// The SQL parameters are converted to an ArrayList because that is the form the
				// service wrapper's GetData accepts here.
				arrayParameters = Tortara.Framework.Common.CommonMethods.SqlParametersToArrayList(parameters);
				dataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(commandObjects.cmdSelectProc, false, arrayParameters)).Result;
				BindGrid();
				SetNavigationControls();
			}
			catch(TortaraException e) {
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch(SqlException e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch(Exception e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			finally {
				this.Cursor = Cursors.Default;
			}
		}

		protected virtual void RetrieveData(params object[] parameters) {
			string METHOD_NAME = "RetrieveData(object[])";

			try {
				this.Cursor = Cursors.WaitCursor;
				savedParameters = parameters  ;
				savedSQLParameters = null;

				// Unlike the SqlParameter overload, these values go to GetData without conversion.
				dataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(commandObjects.cmdSelectProc, false, parameters)).Result;
				BindGrid();
				SetNavigationControls();
			}
			catch(TortaraException e) {
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch(SqlException e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch(Exception e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			finally {
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Clears only control property bindings; the DataSource is replaced in BindGrid, not here.
		/// </summary>
		protected virtual void UnbindGrid() {
			string METHOD_NAME = "UnbindGrid()";

			try {
				grdHistory.DataBindings.Clear();
			}
			catch(TortaraException e) {
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch(SqlException e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch(Exception e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

		protected virtual void BindGrid() {
			string METHOD_NAME = "BindGrid()";

			try {
				UnbindGrid();

				grdHistory.BeginInit();
				// Only table 0 is shown; table 1 carries the row count used for paging.
				grdHistory.DataSource = dataSet.Tables[0];
				grdHistory.EndInit();
			}
			catch(TortaraException e) {
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch(SqlException e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch(Exception e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

		/// <summary>
		/// Indexes grdHistory.Columns by position, so the grid needs at least columnInfo.Length
		/// columns when this runs.
		/// </summary>
		protected virtual void InitGrid() {
			string METHOD_NAME = "InitGrid()";

			try {
				grdHistory.BeginInit();
				for(int i=0; i < columnInfo.Length; i++) {
					grdHistory.Columns[i].Visible = columnInfo[i].columnVisible;
					grdHistory.Columns[i].Title = columnInfo[i].columnLabel;
					grdHistory.Columns[i].VisibleIndex = columnInfo[i].columnDisplayIndex;
				}
				Grid.ResizeGridColumns(columnInfo, grdHistory);
			}
			catch(TortaraException e) {
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch(SqlException e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch(Exception e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			finally {
				// EndInit sits in finally so the grid never stays in init mode after a failed
				// column setup.
				grdHistory.EndInit();
			}
		}

		#endregion

		#region Properties

		public MainForm MainSDIForm {
			get {
				return _mainForm;
			}
			set {
				_mainForm = value;
			}
		}

		public int PatientID {
			set { 
				_patientID = value; 
			}
			get{ 
				return _patientID; 
			}
		}

		#endregion

		#region ISolsalioForm implementation

		/// <summary>
		/// Patient-aware forms go back to page 1 and take the current patient, but no data is
		/// fetched here. The flag is then cleared, so a second call does nothing until
		/// NeedsRefreshing is set again.
		/// </summary>
		public override void RefreshScreen() {
			string METHOD_NAME = "RefreshScreen";
			try {
				base.RefreshScreen();

				if(NeedsRefreshing) {
					if(IsPatientAware) {
						currentPage = 1;
						PatientID = MainSDIForm.CurrentPatientID;
					}
				
					NeedsRefreshing = false;
				}
			}
			catch(TortaraException e) {
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch(SqlException e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch(Exception e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

		/// <summary>
		/// Does nothing; only the object[] overload shows the form.
		/// </summary>
		public override void Display(params string[] arguments) {
		}
		#endregion

		private void BaseHistoryForm_Resize(object sender, System.EventArgs e) {
			string METHOD_NAME = "BaseHistoryForm_Resize";

			try {
				// Re-applies column widths from columnInfo each time the form changes size; errors
				// are shown, not rethrown.
				Grid.ResizeGridColumns(columnInfo, grdHistory);
			}
			catch(TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch(SqlException e1) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e1));
			}
			catch(Exception e2) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e2));
			}
		}

		public override void Display(params object[] arguments) {
			string METHOD_NAME = "Display()";
			try {
				// The arguments are ignored; this only shows the form.
				base.Show();
			}
			catch(TortaraException e) {
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch(SqlException e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch(Exception e) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

		protected void chkShowGroupByRow_CheckedChanged(object sender, System.EventArgs e) {
			string METHOD_NAME = "chkShowGroupByRow_CheckedChanged()";

			try {
				// The grouping header row follows the checkbox state in both directions.
				if(this.chkShowGroupByRow.Checked)
					this.groupByRow1.Visible = true;
				else
					this.groupByRow1.Visible = false;
			}
			catch(TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch(Exception e2) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e2));
			}
		}
	}
}

/*
 * Builds a read-only view of one assessment: a tree with a column of action buttons on top, and
 * six detail tabs below for assessment, module, question group, question, response and response
 * list item. All content is set in InitializeComponent, and every detail value is fixed sample
 * text in labels. The only event subscription is tabCaseNote.Click, and its handler is empty, as
 * is RefreshScreen. Dispose releases the components container before handing off to the base
 * class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.Common;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Xceed.Grid;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for AssessmentWizard.
	/// </summary>
	public class AssessmentWizard : PriroNixChildDoc, ISolsalioForm
	{
		#region Windows Designer Stuff

		/// <summary>
		/// Created first in InitializeComponent and released in Dispose; nothing in
		/// InitializeComponent adds a component to it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		protected ColumnInfo[] columnInfo;
		protected CommandObjects commandObjects;
        private MainForm _mainForm;
		/// <summary>
		/// Tab names follow other screens, so go by each tab's Text: tabTxPlan shows the
		/// assessment, tabGoal the module, tabProblem the question group, tabCaseNote the question,
		/// tabIntervention the response and tabOutcome the response list item. Tab order in
		/// tabDetails is assessment, module, question group, question, response, list item.
		/// </summary>
		private System.Windows.Forms.TabPage tabProblem;
		private System.Windows.Forms.TabPage tabGoal;
		private System.Windows.Forms.TabPage tabIntervention;
		private System.Windows.Forms.TabPage tabOutcome;
		/// <summary>
		/// Captions the assessment name, whose value nLabel44 shows beside it in pnlTop; nLabel1
		/// and nLabel45 pair the same way for the description.
		/// </summary>
		private Tortara.Framework.Controls.NLabel lblPlanName;
		private Tortara.Framework.Controls.NLabel lblCreatedBy;
		private Tortara.Framework.Controls.NLabel lblCreatedOn;
		/// <summary>
		/// lblPatientId captions the module count, and txtPatientId shows that count. lblPlanStatus
		/// captions the question group count, and txtPlanStatus shows it.
		/// </summary>
		private Tortara.Framework.Controls.NLabel lblPatientId;
		private Tortara.Framework.Controls.NLabel lblPlanStatus;
		/// <summary>
		/// Holds design-time sample text, as do txtCreatedOn and the counts in txtPatientId and
		/// txtPlanStatus; nothing in this file replaces them.
		/// </summary>
		private Tortara.Framework.Controls.NLabel txtCreatedby;
		private Tortara.Framework.Controls.NLabel txtCreatedOn;
		private Tortara.Framework.Controls.NLabel txtPatientId;
		private Tortara.Framework.Controls.NLabel txtPlanStatus;
		/// <summary>
		/// Docking follows reverse order of tabTxPlan's AddRange(pnlLeft, pnlRight, pnlTop). pnlTop
		/// takes the full 765 width and 62 height first, then pnlRight takes 417 on the right, and
		/// pnlLeft fills 765 - 417 = 348. The same three-panel order is repeated on the module and
		/// question group tabs.
		/// </summary>
		private Tortara.Framework.Controls.NPanel pnlTop;
		private Tortara.Framework.Controls.NPanel pnlRight;
		private Tortara.Framework.Controls.NPanel pnlLeft;
		/// <summary>
		/// Added to the form after pnlTopSection, so it docks first and takes the bottom 213
		/// pixels; pnlTopSection then fills the 281 above, for 494 in all.
		/// </summary>
		private Tortara.Framework.Controls.NPanel pblBottom;
		private Tortara.Framework.Controls.NButton btnCancelClose;
		private Tortara.Framework.Controls.NButton btnSave;
		private Tortara.Framework.Controls.NButton btnEnter;
		/// <summary>
		/// Lives inside pblBottom and is anchored left and right only, so it widens with the form
		/// but keeps its 166 height at y 7.
		/// </summary>
		private Tortara.Framework.Controls.NTabControl tabDetails;
		/// <summary>
		/// Starts hidden; nothing in this file makes it visible.
		/// </summary>
		private Tortara.Framework.Controls.NLabel lblRequired;
		private System.Windows.Forms.TabPage tabCaseNote;
		/// <summary>
		/// chkViewInactive shares the bottom panel with btnEnter (Save) and btnCancelClose (Close).
		/// btnSave is never added to any container, so it never shows on the form.
		/// </summary>
		private Tortara.Framework.Controls.NCheckBox chkViewInactive;
        /// <summary>
        /// Holds the tree and the button column; its one-pixel padding sits inside its border.
        /// pnlTopRight docks right at 113 wide, and pnlTopLeft fills the remaining 671.
        /// </summary>
        private Tortara.Framework.Controls.NPanel pnlTopSection;
        private Tortara.Framework.Controls.NPanel pnlTopLeft;
		private Tortara.Framework.Controls.NPanel pnlTopRight;
		/// <summary>
		/// Button names do not match their captions. btnAddChild3 is Activate and starts disabled.
		/// btnAddChild4 is Deactivate. btnAddChild1 is Delete Item.
		/// </summary>
		private Tortara.Framework.Controls.NButton btnAddChild3;
		/// <summary>
		/// btnAddChild2 (Add Child) is hidden at design time. It sits at y 110, in the gap between
		/// Delete Item and Activate.
		/// </summary>
		private Tortara.Framework.Controls.NButton btnAddChild2;
		/// <summary>
		/// btnDelete is captioned Move Up and btnPrint is captioned Move Down. Match these buttons
		/// by caption, not by name, when wiring handlers.
		/// </summary>
		private Tortara.Framework.Controls.NButton btnDelete;
		/// <summary>
		/// Add Item and Edit Item sit at y 8 and 39 with no anchor, so they stay at the top when
		/// pnlTopRight grows in height.
		/// </summary>
		private Tortara.Framework.Controls.NButton btnAddHighlighted;
		/// <summary>
		/// Activate, Deactivate, Move Up and Move Down are anchored bottom-right, so they move with
		/// the bottom edge of pnlTopRight while the upper buttons stay put.
		/// </summary>
		private Tortara.Framework.Controls.NButton btnAddChild4;
		private Tortara.Framework.Controls.NButton btnEditHighlighted;
		private Tortara.Framework.Controls.NButton btnPrint;
		private Tortara.Framework.Controls.NButton btnAddChild1;
		protected Tortara.Framework.Common.CodeTable ctCodeTables;
		/// <summary>
		/// Fills pnlTopLeft inside its 8-pixel padding; nothing in this file adds nodes.
		/// </summary>
		private Tortara.Framework.Controls.NTreeView trvTxPlanItems;
		private System.Windows.Forms.TabPage tabTxPlan;
		private Tortara.Framework.Controls.NLabel nLabel1;
		/// <summary>
		/// Each tab's Active checkbox is created checked and disabled, so it only displays state.
		/// </summary>
		private Tortara.Framework.Controls.NCheckBox nCheckBox1;
		private Tortara.Framework.Controls.NPanel nResizePanel1;
		private Tortara.Framework.Controls.NLabel nLabel2;
		private Tortara.Framework.Controls.NLabel nLabel3;
		private Tortara.Framework.Controls.NLabel nLabel4;
		private Tortara.Framework.Controls.NLabel nLabel5;
		private Tortara.Framework.Controls.NPanel nResizePanel2;
		/// <summary>
		/// The question group tab's Active checkbox, unlike the other tabs', is not disabled, so
		/// the user can toggle it.
		/// </summary>
		private Tortara.Framework.Controls.NCheckBox nCheckBox2;
		private Tortara.Framework.Controls.NLabel nLabel6;
		private Tortara.Framework.Controls.NLabel nLabel7;
		private Tortara.Framework.Controls.NLabel nLabel8;
		private Tortara.Framework.Controls.NLabel nLabel9;
		private Tortara.Framework.Controls.NPanel nResizePanel3;
		private Tortara.Framework.Controls.NLabel nLabel10;
		private Tortara.Framework.Controls.NLabel nLabel11;
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Tortara.Framework.Controls.NLabel nLabel44;
		private Tortara.Framework.Controls.NLabel nLabel45;
		private Tortara.Framework.Controls.NPanel nResizePanel4;
		private Tortara.Framework.Controls.NLabel nLabel46;
		private Tortara.Framework.Controls.NLabel nLabel47;
		private Tortara.Framework.Controls.NLabel nLabel48;
		private Tortara.Framework.Controls.NLabel nLabel49;
		private Tortara.Framework.Controls.NPanel nResizePanel10;
		private Tortara.Framework.Controls.NCheckBox nCheckBox6;
		private Tortara.Framework.Controls.NLabel nLabel50;
		private Tortara.Framework.Controls.NLabel nLabel51;
		private Tortara.Framework.Controls.NLabel nLabel52;
		private Tortara.Framework.Controls.NLabel nLabel53;
		private Tortara.Framework.Controls.NPanel nResizePanel11;
		private Tortara.Framework.Controls.NLabel nLabel54;
		private Tortara.Framework.Controls.NLabel nLabel55;
		private Tortara.Framework.Controls.NLabel nLabel56;
		private Tortara.Framework.Controls.NLabel nLabel57;
		private Tortara.Framework.Controls.NLabel nLabel58;
		private Tortara.Framework.Controls.NLabel nLabel13;
		private Tortara.Framework.Controls.NLabel nLabel31;
		private Tortara.Framework.Controls.NLabel nLabel32;
		private Tortara.Framework.Controls.NLabel nLabel59;
		private Tortara.Framework.Controls.NLabel nLabel60;
		private Tortara.Framework.Controls.NLabel nLabel61;
		private Tortara.Framework.Controls.NLabel nLabel62;
		private Tortara.Framework.Controls.NLabel nLabel63;
		private Tortara.Framework.Controls.NLabel nLabel64;
		private Tortara.Framework.Controls.NLabel nLabel65;
		private Tortara.Framework.Controls.NLabel nLabel66;
		/// <summary>
		/// nGrid2 is read-only with single-row selection. It is labelled as holding values for the
		/// lookup response type only.
		/// </summary>
		private Tortara.Framework.Controls.NGrid nGrid2;
		/// <summary>
		/// nGrid2 uses this as its DataRowTemplate, with groupByRow2 and then columnManagerRow2 as
		/// its fixed header rows.
		/// </summary>
		private Xceed.Grid.DataRow dataRow1;
		private Xceed.Grid.GroupByRow groupByRow2;
		private Xceed.Grid.ColumnManagerRow columnManagerRow2;
		/// <summary>
		/// The question, response and list item tabs place their Active checkbox at x 694, y 112,
		/// the bottom-right corner of the 765 by 140 tab page.
		/// </summary>
		private Tortara.Framework.Controls.NCheckBox nCheckBox7;
		private Tortara.Framework.Controls.NCheckBox nCheckBox3;
		private Tortara.Framework.Controls.NLabel nLabel12;
		private Tortara.Framework.Controls.NLabel nLabel14;
		private Tortara.Framework.Controls.NLabel nLabel15;
		private Tortara.Framework.Controls.NCheckBox nCheckBox4;
		private Tortara.Framework.Controls.NLabel nLabel16;
		private Tortara.Framework.Controls.NLabel nLabel17;
		private Tortara.Framework.Controls.NLabel nLabel18;
		private Tortara.Framework.Controls.NLabel nLabel19;
		#endregion

		#region Local Variables

		private DataRowView currentRowView;
		private string CLASS_NAME = "TxPlan";

		#endregion

		#region Constructor/Destructor/ExitForm
		/// <summary>
		/// Constructor
		/// </summary>
		public AssessmentWizard()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// We have overridden dispose so that the component container can
		/// dispose itself correctly
		/// </summary>
		/// <param name="disposing">bool: indicates whether Componets are being cleaned
		/// up</param>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call. Managed components are released
			// only on that path, never from a finalizer.
			if ( disposing )
			{
				// components is the container built first in InitializeComponent. The null check
				// covers a dispose that runs before that line.
				if ( components != null )
				{
					components.Dispose();
				}
			}

			// The base class must run on both the disposing and finalizer paths so it can release
			// what it owns.
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Designer Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabDetails = new Tortara.Framework.Controls.NTabControl();
			this.tabTxPlan = new System.Windows.Forms.TabPage();
			this.pnlLeft = new Tortara.Framework.Controls.NPanel();
			this.txtCreatedOn = new Tortara.Framework.Controls.NLabel();
			this.txtCreatedby = new Tortara.Framework.Controls.NLabel();
			this.lblCreatedOn = new Tortara.Framework.Controls.NLabel();
			this.lblCreatedBy = new Tortara.Framework.Controls.NLabel();
			this.pnlRight = new Tortara.Framework.Controls.NPanel();
			this.nCheckBox1 = new Tortara.Framework.Controls.NCheckBox();
			this.txtPlanStatus = new Tortara.Framework.Controls.NLabel();
			this.txtPatientId = new Tortara.Framework.Controls.NLabel();
			this.lblPlanStatus = new Tortara.Framework.Controls.NLabel();
			this.lblPatientId = new Tortara.Framework.Controls.NLabel();
			this.pnlTop = new Tortara.Framework.Controls.NPanel();
			this.nLabel45 = new Tortara.Framework.Controls.NLabel();
			this.nLabel44 = new Tortara.Framework.Controls.NLabel();
			this.nLabel1 = new Tortara.Framework.Controls.NLabel();
			this.lblPlanName = new Tortara.Framework.Controls.NLabel();
			this.tabGoal = new System.Windows.Forms.TabPage();
			this.nResizePanel4 = new Tortara.Framework.Controls.NPanel();
			this.nLabel46 = new Tortara.Framework.Controls.NLabel();
			this.nLabel47 = new Tortara.Framework.Controls.NLabel();
			this.nLabel48 = new Tortara.Framework.Controls.NLabel();
			this.nLabel49 = new Tortara.Framework.Controls.NLabel();
			this.nResizePanel10 = new Tortara.Framework.Controls.NPanel();
			this.nCheckBox6 = new Tortara.Framework.Controls.NCheckBox();
			this.nLabel50 = new Tortara.Framework.Controls.NLabel();
			this.nLabel51 = new Tortara.Framework.Controls.NLabel();
			this.nLabel52 = new Tortara.Framework.Controls.NLabel();
			this.nLabel53 = new Tortara.Framework.Controls.NLabel();
			this.nResizePanel11 = new Tortara.Framework.Controls.NPanel();
			this.nLabel18 = new Tortara.Framework.Controls.NLabel();
			this.nLabel19 = new Tortara.Framework.Controls.NLabel();
			this.nLabel54 = new Tortara.Framework.Controls.NLabel();
			this.nLabel55 = new Tortara.Framework.Controls.NLabel();
			this.tabProblem = new System.Windows.Forms.TabPage();
			this.nResizePanel1 = new Tortara.Framework.Controls.NPanel();
			this.nLabel2 = new Tortara.Framework.Controls.NLabel();
			this.nLabel3 = new Tortara.Framework.Controls.NLabel();
			this.nLabel4 = new Tortara.Framework.Controls.NLabel();
			this.nLabel5 = new Tortara.Framework.Controls.NLabel();
			this.nResizePanel2 = new Tortara.Framework.Controls.NPanel();
			this.nCheckBox2 = new Tortara.Framework.Controls.NCheckBox();
			this.nLabel6 = new Tortara.Framework.Controls.NLabel();
			this.nLabel7 = new Tortara.Framework.Controls.NLabel();
			this.nLabel8 = new Tortara.Framework.Controls.NLabel();
			this.nLabel9 = new Tortara.Framework.Controls.NLabel();
			this.nResizePanel3 = new Tortara.Framework.Controls.NPanel();
			this.nLabel16 = new Tortara.Framework.Controls.NLabel();
			this.nLabel17 = new Tortara.Framework.Controls.NLabel();
			this.nLabel10 = new Tortara.Framework.Controls.NLabel();
			this.nLabel11 = new Tortara.Framework.Controls.NLabel();
			this.tabCaseNote = new System.Windows.Forms.TabPage();
			this.nCheckBox7 = new Tortara.Framework.Controls.NCheckBox();
			this.nLabel56 = new Tortara.Framework.Controls.NLabel();
			this.nLabel57 = new Tortara.Framework.Controls.NLabel();
			this.nLabel58 = new Tortara.Framework.Controls.NLabel();
			this.tabIntervention = new System.Windows.Forms.TabPage();
			this.nCheckBox3 = new Tortara.Framework.Controls.NCheckBox();
			this.nLabel12 = new Tortara.Framework.Controls.NLabel();
			this.nLabel14 = new Tortara.Framework.Controls.NLabel();
			this.nLabel15 = new Tortara.Framework.Controls.NLabel();
			this.tabOutcome = new System.Windows.Forms.TabPage();
			this.nCheckBox4 = new Tortara.Framework.Controls.NCheckBox();
			this.nGrid2 = new Tortara.Framework.Controls.NGrid();
			this.dataRow1 = new Xceed.Grid.DataRow();
			this.groupByRow2 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
			this.nLabel13 = new Tortara.Framework.Controls.NLabel();
			this.nLabel31 = new Tortara.Framework.Controls.NLabel();
			this.nLabel32 = new Tortara.Framework.Controls.NLabel();
			this.nLabel59 = new Tortara.Framework.Controls.NLabel();
			this.nLabel60 = new Tortara.Framework.Controls.NLabel();
			this.nLabel61 = new Tortara.Framework.Controls.NLabel();
			this.nLabel62 = new Tortara.Framework.Controls.NLabel();
			this.nLabel63 = new Tortara.Framework.Controls.NLabel();
			this.nLabel64 = new Tortara.Framework.Controls.NLabel();
			this.nLabel65 = new Tortara.Framework.Controls.NLabel();
			this.nLabel66 = new Tortara.Framework.Controls.NLabel();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.pblBottom = new Tortara.Framework.Controls.NPanel();
			this.lblRequired = new Tortara.Framework.Controls.NLabel();
			this.chkViewInactive = new Tortara.Framework.Controls.NCheckBox();
			this.btnEnter = new Tortara.Framework.Controls.NButton();
			this.btnCancelClose = new Tortara.Framework.Controls.NButton();
			this.btnSave = new Tortara.Framework.Controls.NButton();
			this.pnlTopSection = new Tortara.Framework.Controls.NPanel();
			this.pnlTopLeft = new Tortara.Framework.Controls.NPanel();
			this.trvTxPlanItems = new Tortara.Framework.Controls.NTreeView();
			this.pnlTopRight = new Tortara.Framework.Controls.NPanel();
			this.btnAddChild3 = new Tortara.Framework.Controls.NButton();
			this.btnAddChild2 = new Tortara.Framework.Controls.NButton();
			this.btnDelete = new Tortara.Framework.Controls.NButton();
			this.btnAddHighlighted = new Tortara.Framework.Controls.NButton();
			this.btnAddChild4 = new Tortara.Framework.Controls.NButton();
			this.btnEditHighlighted = new Tortara.Framework.Controls.NButton();
			this.btnPrint = new Tortara.Framework.Controls.NButton();
			this.btnAddChild1 = new Tortara.Framework.Controls.NButton();
			this.tabDetails.SuspendLayout();
			this.tabTxPlan.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.tabGoal.SuspendLayout();
			this.nResizePanel4.SuspendLayout();
			this.nResizePanel10.SuspendLayout();
			this.nResizePanel11.SuspendLayout();
			this.tabProblem.SuspendLayout();
			this.nResizePanel1.SuspendLayout();
			this.nResizePanel2.SuspendLayout();
			this.nResizePanel3.SuspendLayout();
			this.tabCaseNote.SuspendLayout();
			this.tabIntervention.SuspendLayout();
			this.tabOutcome.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nGrid2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.pblBottom.SuspendLayout();
			this.pnlTopSection.SuspendLayout();
			this.pnlTopLeft.SuspendLayout();
			this.pnlTopRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabDetails
			// 
			this.tabDetails.Anchor = ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.tabDetails.Controls.AddRange(new System.Windows.Forms.Control[] {
																	this.tabTxPlan,
																	this.tabGoal,
																	this.tabProblem,
																	this.tabCaseNote,
																	this.tabIntervention,
																	this.tabOutcome});
			this.tabDetails.Location = new System.Drawing.Point(10, 7);
			this.tabDetails.Name = "tabDetails";
			this.tabDetails.SelectedIndex = 0;
			this.tabDetails.Size = new System.Drawing.Size(773, 166);
			this.tabDetails.TabIndex = 1;
			// 
			// tabTxPlan
			// 
			this.tabTxPlan.Controls.AddRange(new System.Windows.Forms.Control[] {
																	this.pnlLeft,
																	this.pnlRight,
																	this.pnlTop});
			this.tabTxPlan.Location = new System.Drawing.Point(4, 22);
			this.tabTxPlan.Name = "tabTxPlan";
			this.tabTxPlan.Size = new System.Drawing.Size(765, 140);
			this.tabTxPlan.TabIndex = 0;
			this.tabTxPlan.Text = "Assessment";
			// 
			// pnlLeft
			// 
			this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
			this.pnlLeft.CanGrowHorizontally = false;
			this.pnlLeft.CanGrowVertically = false;
			this.pnlLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																   this.txtCreatedOn,
																   this.txtCreatedby,
																   this.lblCreatedOn,
																   this.lblCreatedBy});
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLeft.FixedHeight = 0;
			this.pnlLeft.FixedWidth = 0;
			this.pnlLeft.HeightFactor = 1;
			this.pnlLeft.Location = new System.Drawing.Point(0, 62);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(348, 78);
			this.pnlLeft.TabIndex = 14;
			this.pnlLeft.WidthFactor = 1;
			// 
			// txtCreatedOn
			// 
			this.txtCreatedOn.AssociatedLabel = null;
			this.txtCreatedOn.Location = new System.Drawing.Point(158, 48);
			this.txtCreatedOn.Name = "txtCreatedOn";
			this.txtCreatedOn.Required = false;
			this.txtCreatedOn.Size = new System.Drawing.Size(174, 14);
			this.txtCreatedOn.TabIndex = 8;
			this.txtCreatedOn.Text = "12/05/2004";
			// 
			// txtCreatedby
			// 
			this.txtCreatedby.AssociatedLabel = null;
			this.txtCreatedby.Location = new System.Drawing.Point(158, 15);
			this.txtCreatedby.Name = "txtCreatedby";
			this.txtCreatedby.Required = false;
			this.txtCreatedby.Size = new System.Drawing.Size(174, 14);
			this.txtCreatedby.TabIndex = 7;
			this.txtCreatedby.Text = "Joe Blow";
			// 
			// lblCreatedOn
			// 
			this.lblCreatedOn.AssociatedLabel = null;
			this.lblCreatedOn.Location = new System.Drawing.Point(11, 48);
			this.lblCreatedOn.Name = "lblCreatedOn";
			this.lblCreatedOn.Required = false;
			this.lblCreatedOn.Size = new System.Drawing.Size(72, 14);
			this.lblCreatedOn.TabIndex = 3;
			this.lblCreatedOn.Text = "Created on:";
			// 
			// lblCreatedBy
			// 
			this.lblCreatedBy.AssociatedLabel = null;
			this.lblCreatedBy.Location = new System.Drawing.Point(11, 15);
			this.lblCreatedBy.Name = "lblCreatedBy";
			this.lblCreatedBy.Required = false;
			this.lblCreatedBy.Size = new System.Drawing.Size(68, 13);
			this.lblCreatedBy.TabIndex = 2;
			this.lblCreatedBy.Text = "Created by:";
			// 
			// pnlRight
			// 
			this.pnlRight.BackColor = System.Drawing.Color.Transparent;
			this.pnlRight.CanGrowHorizontally = false;
			this.pnlRight.CanGrowVertically = false;
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																    this.nCheckBox1,
																    this.txtPlanStatus,
																    this.txtPatientId,
																    this.lblPlanStatus,
																    this.lblPatientId});
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlRight.FixedHeight = 0;
			this.pnlRight.FixedWidth = 0;
			this.pnlRight.HeightFactor = 1;
			this.pnlRight.Location = new System.Drawing.Point(348, 62);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(417, 78);
			this.pnlRight.TabIndex = 13;
			this.pnlRight.WidthFactor = 1;
			// 
			// nCheckBox1
			// 
			this.nCheckBox1.AssociatedLabel = null;
			this.nCheckBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.nCheckBox1.Checked = true;
			this.nCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.nCheckBox1.Enabled = false;
			this.nCheckBox1.IsDirty = false;
			this.nCheckBox1.Location = new System.Drawing.Point(346, 50);
			this.nCheckBox1.Name = "nCheckBox1";
			this.nCheckBox1.Required = false;
			this.nCheckBox1.Size = new System.Drawing.Size(59, 21);
			this.nCheckBox1.TabIndex = 12;
			this.nCheckBox1.Text = "Active";
			// 
			// txtPlanStatus
			// 
			this.txtPlanStatus.AssociatedLabel = null;
			this.txtPlanStatus.Location = new System.Drawing.Point(253, 47);
			this.txtPlanStatus.Name = "txtPlanStatus";
			this.txtPlanStatus.Required = false;
			this.txtPlanStatus.Size = new System.Drawing.Size(76, 15);
			this.txtPlanStatus.TabIndex = 11;
			this.txtPlanStatus.Text = "18";
			// 
			// txtPatientId
			// 
			this.txtPatientId.AssociatedLabel = null;
			this.txtPatientId.Location = new System.Drawing.Point(253, 14);
			this.txtPatientId.Name = "txtPatientId";
			this.txtPatientId.Required = false;
			this.txtPatientId.Size = new System.Drawing.Size(76, 15);
			this.txtPatientId.TabIndex = 10;
			this.txtPatientId.Text = "4";
			// 
			// lblPlanStatus
			// 
			this.lblPlanStatus.AssociatedLabel = null;
			this.lblPlanStatus.Location = new System.Drawing.Point(23, 48);
			this.lblPlanStatus.Name = "lblPlanStatus";
			this.lblPlanStatus.Required = false;
			this.lblPlanStatus.Size = new System.Drawing.Size(218, 15);
			this.lblPlanStatus.TabIndex = 6;
			this.lblPlanStatus.Text = "Number of Question Groups Included:";
			// 
			// lblPatientId
			// 
			this.lblPatientId.AssociatedLabel = null;
			this.lblPatientId.Location = new System.Drawing.Point(23, 15);
			this.lblPatientId.Name = "lblPatientId";
			this.lblPatientId.Required = false;
			this.lblPatientId.Size = new System.Drawing.Size(213, 12);
			this.lblPatientId.TabIndex = 5;
			this.lblPatientId.Text = "Number of Modules Included:";
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.Color.Transparent;
			this.pnlTop.CanGrowHorizontally = false;
			this.pnlTop.CanGrowVertically = false;
			this.pnlTop.Controls.AddRange(new System.Windows.Forms.Control[] {
																  this.nLabel45,
																  this.nLabel44,
																  this.nLabel1,
																  this.lblPlanName});
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.FixedHeight = 0;
			this.pnlTop.FixedWidth = 0;
			this.pnlTop.HeightFactor = 1;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(765, 62);
			this.pnlTop.TabIndex = 12;
			this.pnlTop.WidthFactor = 1;
			// 
			// nLabel45
			// 
			this.nLabel45.AssociatedLabel = null;
			this.nLabel45.Location = new System.Drawing.Point(160, 36);
			this.nLabel45.Name = "nLabel45";
			this.nLabel45.Required = false;
			this.nLabel45.Size = new System.Drawing.Size(591, 13);
			this.nLabel45.TabIndex = 5;
			this.nLabel45.Text = "Administered to all patients by counselor upon intake";
			// 
			// nLabel44
			// 
			this.nLabel44.AssociatedLabel = null;
			this.nLabel44.Location = new System.Drawing.Point(160, 10);
			this.nLabel44.Name = "nLabel44";
			this.nLabel44.Required = false;
			this.nLabel44.Size = new System.Drawing.Size(591, 13);
			this.nLabel44.TabIndex = 4;
			this.nLabel44.Text = "Psychosocial Assessment";
			// 
			// nLabel1
			// 
			this.nLabel1.AssociatedLabel = null;
			this.nLabel1.Location = new System.Drawing.Point(12, 36);
			this.nLabel1.Name = "nLabel1";
			this.nLabel1.Required = false;
			this.nLabel1.Size = new System.Drawing.Size(126, 16);
			this.nLabel1.TabIndex = 2;
			this.nLabel1.Text = "Description:";
			// 
			// lblPlanName
			// 
			this.lblPlanName.AssociatedLabel = null;
			this.lblPlanName.Location = new System.Drawing.Point(12, 10);
			this.lblPlanName.Name = "lblPlanName";
			this.lblPlanName.Required = false;
			this.lblPlanName.Size = new System.Drawing.Size(126, 16);
			this.lblPlanName.TabIndex = 0;
			this.lblPlanName.Text = "Assessment Name:";
			// 
			// tabGoal
			// 
			this.tabGoal.BackColor = System.Drawing.Color.Transparent;
			this.tabGoal.Controls.AddRange(new System.Windows.Forms.Control[] {
																   this.nResizePanel4,
																   this.nResizePanel10,
																   this.nResizePanel11});
			this.tabGoal.Location = new System.Drawing.Point(4, 22);
			this.tabGoal.Name = "tabGoal";
			this.tabGoal.Size = new System.Drawing.Size(765, 140);
			this.tabGoal.TabIndex = 2;
			this.tabGoal.Text = "Module";
			// 
			// nResizePanel4
			// 
			this.nResizePanel4.BackColor = System.Drawing.Color.Transparent;
			this.nResizePanel4.CanGrowHorizontally = false;
			this.nResizePanel4.CanGrowVertically = false;
			this.nResizePanel4.Controls.AddRange(new System.Windows.Forms.Control[] {
																		 this.nLabel46,
																		 this.nLabel47,
																		 this.nLabel48,
																		 this.nLabel49});
			this.nResizePanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nResizePanel4.FixedHeight = 0;
			this.nResizePanel4.FixedWidth = 0;
			this.nResizePanel4.HeightFactor = 1;
			this.nResizePanel4.Location = new System.Drawing.Point(0, 62);
			this.nResizePanel4.Name = "nResizePanel4";
			this.nResizePanel4.Size = new System.Drawing.Size(348, 78);
			this.nResizePanel4.TabIndex = 20;
			this.nResizePanel4.WidthFactor = 1;
			// 
			// nLabel46
			// 
			this.nLabel46.AssociatedLabel = null;
			this.nLabel46.Location = new System.Drawing.Point(160, 48);
			this.nLabel46.Name = "nLabel46";
			this.nLabel46.Required = false;
			this.nLabel46.Size = new System.Drawing.Size(134, 14);
			this.nLabel46.TabIndex = 8;
			this.nLabel46.Text = "12/05/2004";
			// 
			// nLabel47
			// 
			this.nLabel47.AssociatedLabel = null;
			this.nLabel47.Location = new System.Drawing.Point(160, 15);
			this.nLabel47.Name = "nLabel47";
			this.nLabel47.Required = false;
			this.nLabel47.Size = new System.Drawing.Size(158, 14);
			this.nLabel47.TabIndex = 7;
			this.nLabel47.Text = "Joe Blow";
			// 
			// nLabel48
			// 
			this.nLabel48.AssociatedLabel = null;
			this.nLabel48.Location = new System.Drawing.Point(11, 48);
			this.nLabel48.Name = "nLabel48";
			this.nLabel48.Required = false;
			this.nLabel48.Size = new System.Drawing.Size(72, 14);
			this.nLabel48.TabIndex = 3;
			this.nLabel48.Text = "Created on:";
			// 
			// nLabel49
			// 
			this.nLabel49.AssociatedLabel = null;
			this.nLabel49.Location = new System.Drawing.Point(11, 15);
			this.nLabel49.Name = "nLabel49";
			this.nLabel49.Required = false;
			this.nLabel49.Size = new System.Drawing.Size(68, 13);
			this.nLabel49.TabIndex = 2;
			this.nLabel49.Text = "Created by:";
			// 
			// nResizePanel10
			// 
			this.nResizePanel10.BackColor = System.Drawing.Color.Transparent;
			this.nResizePanel10.CanGrowHorizontally = false;
			this.nResizePanel10.CanGrowVertically = false;
			this.nResizePanel10.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.nCheckBox6,
																		  this.nLabel50,
																		  this.nLabel51,
																		  this.nLabel52,
																		  this.nLabel53});
			this.nResizePanel10.Dock = System.Windows.Forms.DockStyle.Right;
			this.nResizePanel10.FixedHeight = 0;
			this.nResizePanel10.FixedWidth = 0;
			this.nResizePanel10.HeightFactor = 1;
			this.nResizePanel10.Location = new System.Drawing.Point(348, 62);
			this.nResizePanel10.Name = "nResizePanel10";
			this.nResizePanel10.Size = new System.Drawing.Size(417, 78);
			this.nResizePanel10.TabIndex = 19;
			this.nResizePanel10.WidthFactor = 1;
			// 
			// nCheckBox6
			// 
			this.nCheckBox6.AssociatedLabel = null;
			this.nCheckBox6.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.nCheckBox6.Checked = true;
			this.nCheckBox6.CheckState = System.Windows.Forms.CheckState.Checked;
			this.nCheckBox6.Enabled = false;
			this.nCheckBox6.IsDirty = false;
			this.nCheckBox6.Location = new System.Drawing.Point(346, 50);
			this.nCheckBox6.Name = "nCheckBox6";
			this.nCheckBox6.Required = false;
			this.nCheckBox6.Size = new System.Drawing.Size(59, 21);
			this.nCheckBox6.TabIndex = 12;
			this.nCheckBox6.Text = "Active";
			// 
			// nLabel50
			// 
			this.nLabel50.AssociatedLabel = null;
			this.nLabel50.Location = new System.Drawing.Point(253, 47);
			this.nLabel50.Name = "nLabel50";
			this.nLabel50.Required = false;
			this.nLabel50.Size = new System.Drawing.Size(76, 15);
			this.nLabel50.TabIndex = 11;
			this.nLabel50.Text = "128";
			// 
			// nLabel51
			// 
			this.nLabel51.AssociatedLabel = null;
			this.nLabel51.Location = new System.Drawing.Point(253, 15);
			this.nLabel51.Name = "nLabel51";
			this.nLabel51.Required = false;
			this.nLabel51.Size = new System.Drawing.Size(76, 16);
			this.nLabel51.TabIndex = 10;
			this.nLabel51.Text = "18";
			// 
			// nLabel52
			// 
			this.nLabel52.AssociatedLabel = null;
			this.nLabel52.Location = new System.Drawing.Point(23, 48);
			this.nLabel52.Name = "nLabel52";
			this.nLabel52.Required = false;
			this.nLabel52.Size = new System.Drawing.Size(166, 15);
			this.nLabel52.TabIndex = 6;
			this.nLabel52.Text = "Number of Questions Included:";
			// 
			// nLabel53
			// 
			this.nLabel53.AssociatedLabel = null;
			this.nLabel53.Location = new System.Drawing.Point(23, 15);
			this.nLabel53.Name = "nLabel53";
			this.nLabel53.Required = false;
			this.nLabel53.Size = new System.Drawing.Size(201, 12);
			this.nLabel53.TabIndex = 5;
			this.nLabel53.Text = "Number of Question Groups Included:";
			// 
			// nResizePanel11
			// 
			this.nResizePanel11.BackColor = System.Drawing.Color.Transparent;
			this.nResizePanel11.CanGrowHorizontally = false;
			this.nResizePanel11.CanGrowVertically = false;
			this.nResizePanel11.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.nLabel18,
																		  this.nLabel19,
																		  this.nLabel54,
																		  this.nLabel55});
			this.nResizePanel11.Dock = System.Windows.Forms.DockStyle.Top;
			this.nResizePanel11.FixedHeight = 0;
			this.nResizePanel11.FixedWidth = 0;
			this.nResizePanel11.HeightFactor = 1;
			this.nResizePanel11.Location = new System.Drawing.Point(0, 0);
			this.nResizePanel11.Name = "nResizePanel11";
			this.nResizePanel11.Size = new System.Drawing.Size(765, 62);
			this.nResizePanel11.TabIndex = 18;
			this.nResizePanel11.WidthFactor = 1;
			// 
			// nLabel18
			// 
			this.nLabel18.AssociatedLabel = null;
			this.nLabel18.Location = new System.Drawing.Point(160, 36);
			this.nLabel18.Name = "nLabel18";
			this.nLabel18.Required = false;
			this.nLabel18.Size = new System.Drawing.Size(591, 13);
			this.nLabel18.TabIndex = 9;
			this.nLabel18.Text = "Questions for assessing a patient\'s medical history ";
			// 
			// nLabel19
			// 
			this.nLabel19.AssociatedLabel = null;
			this.nLabel19.Location = new System.Drawing.Point(160, 10);
			this.nLabel19.Name = "nLabel19";
			this.nLabel19.Required = false;
			this.nLabel19.Size = new System.Drawing.Size(591, 13);
			this.nLabel19.TabIndex = 8;
			this.nLabel19.Text = "Medical History";
			// 
			// nLabel54
			// 
			this.nLabel54.AssociatedLabel = null;
			this.nLabel54.Location = new System.Drawing.Point(12, 36);
			this.nLabel54.Name = "nLabel54";
			this.nLabel54.Required = false;
			this.nLabel54.Size = new System.Drawing.Size(126, 16);
			this.nLabel54.TabIndex = 2;
			this.nLabel54.Text = "Description:";
			// 
			// nLabel55
			// 
			this.nLabel55.AssociatedLabel = null;
			this.nLabel55.Location = new System.Drawing.Point(12, 10);
			this.nLabel55.Name = "nLabel55";
			this.nLabel55.Required = false;
			this.nLabel55.Size = new System.Drawing.Size(126, 16);
			this.nLabel55.TabIndex = 0;
			this.nLabel55.Text = "Module Name:";
			// 
			// tabProblem
			// 
			this.tabProblem.Controls.AddRange(new System.Windows.Forms.Control[] {
																	  this.nResizePanel1,
																	  this.nResizePanel2,
																	  this.nResizePanel3});
			this.tabProblem.Location = new System.Drawing.Point(4, 22);
			this.tabProblem.Name = "tabProblem";
			this.tabProblem.Size = new System.Drawing.Size(765, 140);
			this.tabProblem.TabIndex = 1;
			this.tabProblem.Text = "Question Group";
			// 
			// nResizePanel1
			// 
			this.nResizePanel1.BackColor = System.Drawing.Color.Transparent;
			this.nResizePanel1.CanGrowHorizontally = false;
			this.nResizePanel1.CanGrowVertically = false;
			this.nResizePanel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																		 this.nLabel2,
																		 this.nLabel3,
																		 this.nLabel4,
																		 this.nLabel5});
			this.nResizePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nResizePanel1.FixedHeight = 0;
			this.nResizePanel1.FixedWidth = 0;
			this.nResizePanel1.HeightFactor = 1;
			this.nResizePanel1.Location = new System.Drawing.Point(0, 62);
			this.nResizePanel1.Name = "nResizePanel1";
			this.nResizePanel1.Size = new System.Drawing.Size(348, 78);
			this.nResizePanel1.TabIndex = 17;
			this.nResizePanel1.WidthFactor = 1;
			// 
			// nLabel2
			// 
			this.nLabel2.AssociatedLabel = null;
			this.nLabel2.Location = new System.Drawing.Point(160, 48);
			this.nLabel2.Name = "nLabel2";
			this.nLabel2.Required = false;
			this.nLabel2.Size = new System.Drawing.Size(134, 14);
			this.nLabel2.TabIndex = 8;
			this.nLabel2.Text = "12/05/2004";
			// 
			// nLabel3
			// 
			this.nLabel3.AssociatedLabel = null;
			this.nLabel3.Location = new System.Drawing.Point(160, 15);
			this.nLabel3.Name = "nLabel3";
			this.nLabel3.Required = false;
			this.nLabel3.Size = new System.Drawing.Size(158, 14);
			this.nLabel3.TabIndex = 7;
			this.nLabel3.Text = "Joe Blow";
			// 
			// nLabel4
			// 
			this.nLabel4.AssociatedLabel = null;
			this.nLabel4.Location = new System.Drawing.Point(11, 48);
			this.nLabel4.Name = "nLabel4";
			this.nLabel4.Required = false;
			this.nLabel4.Size = new System.Drawing.Size(72, 14);
			this.nLabel4.TabIndex = 3;
			this.nLabel4.Text = "Created on:";
			// 
			// nLabel5
			// 
			this.nLabel5.AssociatedLabel = null;
			this.nLabel5.Location = new System.Drawing.Point(11, 15);
			this.nLabel5.Name = "nLabel5";
			this.nLabel5.Required = false;
			this.nLabel5.Size = new System.Drawing.Size(68, 13);
			this.nLabel5.TabIndex = 2;
			this.nLabel5.Text = "Created by:";
			// 
			// nResizePanel2
			// 
			this.nResizePanel2.BackColor = System.Drawing.Color.Transparent;
			this.nResizePanel2.CanGrowHorizontally = false;
			this.nResizePanel2.CanGrowVertically = false;
			this.nResizePanel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																		 this.nCheckBox2,
																		 this.nLabel6,
																		 this.nLabel7,
																		 this.nLabel8,
																		 this.nLabel9});
			this.nResizePanel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.nResizePanel2.FixedHeight = 0;
			this.nResizePanel2.FixedWidth = 0;
			this.nResizePanel2.HeightFactor = 1;
			this.nResizePanel2.Location = new System.Drawing.Point(348, 62);
			this.nResizePanel2.Name = "nResizePanel2";
			this.nResizePanel2.Size = new System.Drawing.Size(417, 78);
			this.nResizePanel2.TabIndex = 16;
			this.nResizePanel2.WidthFactor = 1;
			// 
			// nCheckBox2
			// 
			this.nCheckBox2.AssociatedLabel = null;
			this.nCheckBox2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.nCheckBox2.Checked = true;
			this.nCheckBox2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.nCheckBox2.IsDirty = false;
			this.nCheckBox2.Location = new System.Drawing.Point(346, 50);
			this.nCheckBox2.Name = "nCheckBox2";
			this.nCheckBox2.Required = false;
			this.nCheckBox2.Size = new System.Drawing.Size(59, 21);
			this.nCheckBox2.TabIndex = 12;
			this.nCheckBox2.Text = "Active";
			// 
			// nLabel6
			// 
			this.nLabel6.AssociatedLabel = null;
			this.nLabel6.Location = new System.Drawing.Point(253, 47);
			this.nLabel6.Name = "nLabel6";
			this.nLabel6.Required = false;
			this.nLabel6.Size = new System.Drawing.Size(76, 15);
			this.nLabel6.TabIndex = 11;
			this.nLabel6.Text = "128";
			// 
			// nLabel7
			// 
			this.nLabel7.AssociatedLabel = null;
			this.nLabel7.Location = new System.Drawing.Point(253, 15);
			this.nLabel7.Name = "nLabel7";
			this.nLabel7.Required = false;
			this.nLabel7.Size = new System.Drawing.Size(76, 16);
			this.nLabel7.TabIndex = 10;
			this.nLabel7.Text = "18";
			// 
			// nLabel8
			// 
			this.nLabel8.AssociatedLabel = null;
			this.nLabel8.Location = new System.Drawing.Point(23, 48);
			this.nLabel8.Name = "nLabel8";
			this.nLabel8.Required = false;
			this.nLabel8.Size = new System.Drawing.Size(166, 15);
			this.nLabel8.TabIndex = 6;
			this.nLabel8.Text = "Number of Responses Included:";
			// 
			// nLabel9
			// 
			this.nLabel9.AssociatedLabel = null;
			this.nLabel9.Location = new System.Drawing.Point(23, 15);
			this.nLabel9.Name = "nLabel9";
			this.nLabel9.Required = false;
			this.nLabel9.Size = new System.Drawing.Size(201, 12);
			this.nLabel9.TabIndex = 5;
			this.nLabel9.Text = "Number of Questions Included:";
			// 
			// nResizePanel3
			// 
			this.nResizePanel3.BackColor = System.Drawing.Color.Transparent;
			this.nResizePanel3.CanGrowHorizontally = false;
			this.nResizePanel3.CanGrowVertically = false;
			this.nResizePanel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																		 this.nLabel16,
																		 this.nLabel17,
																		 this.nLabel10,
																		 this.nLabel11});
			this.nResizePanel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.nResizePanel3.FixedHeight = 0;
			this.nResizePanel3.FixedWidth = 0;
			this.nResizePanel3.HeightFactor = 1;
			this.nResizePanel3.Location = new System.Drawing.Point(0, 0);
			this.nResizePanel3.Name = "nResizePanel3";
			this.nResizePanel3.Size = new System.Drawing.Size(765, 62);
			this.nResizePanel3.TabIndex = 15;
			this.nResizePanel3.WidthFactor = 1;
			// 
			// nLabel16
			// 
			this.nLabel16.AssociatedLabel = null;
			this.nLabel16.Location = new System.Drawing.Point(160, 36);
			this.nLabel16.Name = "nLabel16";
			this.nLabel16.Required = false;
			this.nLabel16.Size = new System.Drawing.Size(591, 13);
			this.nLabel16.TabIndex = 7;
			this.nLabel16.Text = "Questions for assessing a patient\'s history of illness";
			// 
			// nLabel17
			// 
			this.nLabel17.AssociatedLabel = null;
			this.nLabel17.Location = new System.Drawing.Point(160, 10);
			this.nLabel17.Name = "nLabel17";
			this.nLabel17.Required = false;
			this.nLabel17.Size = new System.Drawing.Size(591, 13);
			this.nLabel17.TabIndex = 6;
			this.nLabel17.Text = "Illness History";
			// 
			// nLabel10
			// 
			this.nLabel10.AssociatedLabel = null;
			this.nLabel10.Location = new System.Drawing.Point(12, 36);
			this.nLabel10.Name = "nLabel10";
			this.nLabel10.Required = false;
			this.nLabel10.Size = new System.Drawing.Size(126, 16);
			this.nLabel10.TabIndex = 2;
			this.nLabel10.Text = "Description:";
			// 
			// nLabel11
			// 
			this.nLabel11.AssociatedLabel = null;
			this.nLabel11.Location = new System.Drawing.Point(12, 10);
			this.nLabel11.Name = "nLabel11";
			this.nLabel11.Required = false;
			this.nLabel11.Size = new System.Drawing.Size(126, 16);
			this.nLabel11.TabIndex = 0;
			this.nLabel11.Text = "Question Group Name:";
			// 
			// tabCaseNote
			// 
			this.tabCaseNote.Controls.AddRange(new System.Windows.Forms.Control[] {
																	   this.nCheckBox7,
																	   this.nLabel56,
																	   this.nLabel57,
																	   this.nLabel58});
			this.tabCaseNote.Location = new System.Drawing.Point(4, 22);
			this.tabCaseNote.Name = "tabCaseNote";
			this.tabCaseNote.Size = new System.Drawing.Size(765, 140);
			this.tabCaseNote.TabIndex = 6;
			this.tabCaseNote.Text = "Question";
			this.tabCaseNote.Click += new System.EventHandler(this.tabCaseNote_Click);
			// 
			// nCheckBox7
			// 
			this.nCheckBox7.AssociatedLabel = null;
			this.nCheckBox7.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.nCheckBox7.Checked = true;
			this.nCheckBox7.CheckState = System.Windows.Forms.CheckState.Checked;
			this.nCheckBox7.Enabled = false;
			this.nCheckBox7.IsDirty = false;
			this.nCheckBox7.Location = new System.Drawing.Point(694, 112);
			this.nCheckBox7.Name = "nCheckBox7";
			this.nCheckBox7.Required = false;
			this.nCheckBox7.Size = new System.Drawing.Size(59, 21);
			this.nCheckBox7.TabIndex = 13;
			this.nCheckBox7.Text = "Active";
			// 
			// nLabel56
			// 
			this.nLabel56.AssociatedLabel = null;
			this.nLabel56.Location = new System.Drawing.Point(156, 10);
			this.nLabel56.Name = "nLabel56";
			this.nLabel56.Required = false;
			this.nLabel56.Size = new System.Drawing.Size(544, 13);
			this.nLabel56.TabIndex = 7;
			this.nLabel56.Text = "M7. How troubled or bothered have you been by these medical problems in the past " +
				"30 days?";
			// 
			// nLabel57
			// 
			this.nLabel57.AssociatedLabel = null;
			this.nLabel57.Location = new System.Drawing.Point(12, 36);
			this.nLabel57.Name = "nLabel57";
			this.nLabel57.Required = false;
			this.nLabel57.Size = new System.Drawing.Size(69, 13);
			this.nLabel57.TabIndex = 6;
			this.nLabel57.Text = "Example:";
			// 
			// nLabel58
			// 
			this.nLabel58.AssociatedLabel = null;
			this.nLabel58.Location = new System.Drawing.Point(12, 10);
			this.nLabel58.Name = "nLabel58";
			this.nLabel58.Required = false;
			this.nLabel58.Size = new System.Drawing.Size(85, 13);
			this.nLabel58.TabIndex = 5;
			this.nLabel58.Text = "Question:";
			// 
			// tabIntervention
			// 
			this.tabIntervention.Controls.AddRange(new System.Windows.Forms.Control[] {
																	   this.nCheckBox3,
																	   this.nLabel12,
																	   this.nLabel14,
																	   this.nLabel15});
			this.tabIntervention.Location = new System.Drawing.Point(4, 22);
			this.tabIntervention.Name = "tabIntervention";
			this.tabIntervention.Size = new System.Drawing.Size(765, 140);
			this.tabIntervention.TabIndex = 4;
			this.tabIntervention.Text = "Response";
			// 
			// nCheckBox3
			// 
			this.nCheckBox3.AssociatedLabel = null;
			this.nCheckBox3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.nCheckBox3.Checked = true;
			this.nCheckBox3.CheckState = System.Windows.Forms.CheckState.Checked;
			this.nCheckBox3.Enabled = false;
			this.nCheckBox3.IsDirty = false;
			this.nCheckBox3.Location = new System.Drawing.Point(694, 112);
			this.nCheckBox3.Name = "nCheckBox3";
			this.nCheckBox3.Required = false;
			this.nCheckBox3.Size = new System.Drawing.Size(59, 21);
			this.nCheckBox3.TabIndex = 17;
			this.nCheckBox3.Text = "Active";
			// 
			// nLabel12
			// 
			this.nLabel12.AssociatedLabel = null;
			this.nLabel12.Location = new System.Drawing.Point(156, 10);
			this.nLabel12.Name = "nLabel12";
			this.nLabel12.Required = false;
			this.nLabel12.Size = new System.Drawing.Size(544, 13);
			this.nLabel12.TabIndex = 16;
			this.nLabel12.Text = "Patient Ranking";
			// 
			// nLabel14
			// 
			this.nLabel14.AssociatedLabel = null;
			this.nLabel14.Location = new System.Drawing.Point(12, 36);
			this.nLabel14.Name = "nLabel14";
			this.nLabel14.Required = false;
			this.nLabel14.Size = new System.Drawing.Size(69, 13);
			this.nLabel14.TabIndex = 15;
			this.nLabel14.Text = "Example:";
			// 
			// nLabel15
			// 
			this.nLabel15.AssociatedLabel = null;
			this.nLabel15.Location = new System.Drawing.Point(12, 10);
			this.nLabel15.Name = "nLabel15";
			this.nLabel15.Required = false;
			this.nLabel15.Size = new System.Drawing.Size(85, 13);
			this.nLabel15.TabIndex = 14;
			this.nLabel15.Text = "Response:";
			// 
			// tabOutcome
			// 
			this.tabOutcome.Controls.AddRange(new System.Windows.Forms.Control[] {
																	  this.nCheckBox4,
																	  this.nGrid2,
																	  this.nLabel13,
																	  this.nLabel31,
																	  this.nLabel32,
																	  this.nLabel59,
																	  this.nLabel60,
																	  this.nLabel61,
																	  this.nLabel62,
																	  this.nLabel63,
																	  this.nLabel64,
																	  this.nLabel65,
																	  this.nLabel66});
			this.tabOutcome.Location = new System.Drawing.Point(4, 22);
			this.tabOutcome.Name = "tabOutcome";
			this.tabOutcome.Size = new System.Drawing.Size(765, 140);
			this.tabOutcome.TabIndex = 5;
			this.tabOutcome.Text = "Response List Item";
			// 
			// nCheckBox4
			// 
			this.nCheckBox4.AssociatedLabel = null;
			this.nCheckBox4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.nCheckBox4.Checked = true;
			this.nCheckBox4.CheckState = System.Windows.Forms.CheckState.Checked;
			this.nCheckBox4.Enabled = false;
			this.nCheckBox4.IsDirty = false;
			this.nCheckBox4.Location = new System.Drawing.Point(694, 112);
			this.nCheckBox4.Name = "nCheckBox4";
			this.nCheckBox4.Required = false;
			this.nCheckBox4.Size = new System.Drawing.Size(59, 21);
			this.nCheckBox4.TabIndex = 30;
			this.nCheckBox4.Text = "Active";
			// 
			// nGrid2
			// 
			this.nGrid2.AllowCellNavigation = false;
			this.nGrid2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.nGrid2.DataRowTemplate = this.dataRow1;
			this.nGrid2.FixedHeaderRows.Add(this.groupByRow2);
			this.nGrid2.FixedHeaderRows.Add(this.columnManagerRow2);
			this.nGrid2.Location = new System.Drawing.Point(396, 26);
			this.nGrid2.Name = "nGrid2";
			this.nGrid2.ReadOnly = true;
			this.nGrid2.RowSelectorPane.Visible = false;
			this.nGrid2.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.nGrid2.Size = new System.Drawing.Size(360, 82);
			this.nGrid2.TabIndex = 29;
			// 
			// nLabel13
			// 
			this.nLabel13.AssociatedLabel = null;
			this.nLabel13.Location = new System.Drawing.Point(397, 10);
			this.nLabel13.Name = "nLabel13";
			this.nLabel13.Required = false;
			this.nLabel13.Size = new System.Drawing.Size(213, 13);
			this.nLabel13.TabIndex = 28;
			this.nLabel13.Text = "Values (for Lookup Response Type only):";
			// 
			// nLabel31
			// 
			this.nLabel31.AssociatedLabel = null;
			this.nLabel31.Location = new System.Drawing.Point(132, 90);
			this.nLabel31.Name = "nLabel31";
			this.nLabel31.Required = false;
			this.nLabel31.Size = new System.Drawing.Size(247, 17);
			this.nLabel31.TabIndex = 27;
			// 
			// nLabel32
			// 
			this.nLabel32.AssociatedLabel = null;
			this.nLabel32.Location = new System.Drawing.Point(132, 115);
			this.nLabel32.Name = "nLabel32";
			this.nLabel32.Required = false;
			this.nLabel32.Size = new System.Drawing.Size(248, 17);
			this.nLabel32.TabIndex = 26;
			this.nLabel32.Text = "No";
			// 
			// nLabel59
			// 
			this.nLabel59.AssociatedLabel = null;
			this.nLabel59.Location = new System.Drawing.Point(14, 116);
			this.nLabel59.Name = "nLabel59";
			this.nLabel59.Required = false;
			this.nLabel59.Size = new System.Drawing.Size(99, 15);
			this.nLabel59.TabIndex = 25;
			this.nLabel59.Text = "Required:";
			// 
			// nLabel60
			// 
			this.nLabel60.AssociatedLabel = null;
			this.nLabel60.Location = new System.Drawing.Point(14, 90);
			this.nLabel60.Name = "nLabel60";
			this.nLabel60.Required = false;
			this.nLabel60.Size = new System.Drawing.Size(93, 15);
			this.nLabel60.TabIndex = 24;
			this.nLabel60.Text = "Scoring Value:";
			// 
			// nLabel61
			// 
			this.nLabel61.AssociatedLabel = null;
			this.nLabel61.Location = new System.Drawing.Point(132, 36);
			this.nLabel61.Name = "nLabel61";
			this.nLabel61.Required = false;
			this.nLabel61.Size = new System.Drawing.Size(247, 17);
			this.nLabel61.TabIndex = 23;
			this.nLabel61.Text = "Single Answer";
			// 
			// nLabel62
			// 
			this.nLabel62.AssociatedLabel = null;
			this.nLabel62.Location = new System.Drawing.Point(132, 62);
			this.nLabel62.Name = "nLabel62";
			this.nLabel62.Required = false;
			this.nLabel62.Size = new System.Drawing.Size(248, 17);
			this.nLabel62.TabIndex = 22;
			this.nLabel62.Text = "ResponseCheckbox";
			// 
			// nLabel63
			// 
			this.nLabel63.AssociatedLabel = null;
			this.nLabel63.Location = new System.Drawing.Point(14, 63);
			this.nLabel63.Name = "nLabel63";
			this.nLabel63.Required = false;
			this.nLabel63.Size = new System.Drawing.Size(99, 15);
			this.nLabel63.TabIndex = 21;
			this.nLabel63.Text = "Style:";
			// 
			// nLabel64
			// 
			this.nLabel64.AssociatedLabel = null;
			this.nLabel64.Location = new System.Drawing.Point(14, 37);
			this.nLabel64.Name = "nLabel64";
			this.nLabel64.Required = false;
			this.nLabel64.Size = new System.Drawing.Size(93, 15);
			this.nLabel64.TabIndex = 20;
			this.nLabel64.Text = "Response Type:";
			// 
			// nLabel65
			// 
			this.nLabel65.AssociatedLabel = null;
			this.nLabel65.Location = new System.Drawing.Point(132, 10);
			this.nLabel65.Name = "nLabel65";
			this.nLabel65.Required = false;
			this.nLabel65.Size = new System.Drawing.Size(247, 17);
			this.nLabel65.TabIndex = 19;
			this.nLabel65.Text = "Not at All";
			// 
			// nLabel66
			// 
			this.nLabel66.AssociatedLabel = null;
			this.nLabel66.Location = new System.Drawing.Point(14, 10);
			this.nLabel66.Name = "nLabel66";
			this.nLabel66.Required = false;
			this.nLabel66.Size = new System.Drawing.Size(102, 13);
			this.nLabel66.TabIndex = 18;
			this.nLabel66.Text = "Caption:";
			// 
			// pblBottom
			// 
			this.pblBottom.BackColor = System.Drawing.Color.Transparent;
			this.pblBottom.CanGrowHorizontally = true;
			this.pblBottom.CanGrowVertically = false;
			this.pblBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																	 this.lblRequired,
																	 this.chkViewInactive,
																	 this.btnEnter,
																	 this.btnCancelClose,
																	 this.tabDetails});
			this.pblBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pblBottom.FixedHeight = 0;
			this.pblBottom.FixedWidth = 0;
			this.pblBottom.HeightFactor = 1;
			this.pblBottom.Location = new System.Drawing.Point(0, 281);
			this.pblBottom.Name = "pblBottom";
			this.pblBottom.Size = new System.Drawing.Size(788, 213);
			this.pblBottom.TabIndex = 10;
			this.pblBottom.WidthFactor = 1;
			// 
			// lblRequired
			// 
			this.lblRequired.AssociatedLabel = null;
			this.lblRequired.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
			this.lblRequired.Location = new System.Drawing.Point(10, 196);
			this.lblRequired.Name = "lblRequired";
			this.lblRequired.Required = false;
			this.lblRequired.Size = new System.Drawing.Size(62, 14);
			this.lblRequired.TabIndex = 4;
			this.lblRequired.Text = "*  Required";
			this.lblRequired.Visible = false;
			// 
			// chkViewInactive
			// 
			this.chkViewInactive.AssociatedLabel = null;
			this.chkViewInactive.IsDirty = false;
			this.chkViewInactive.Location = new System.Drawing.Point(14, 177);
			this.chkViewInactive.Name = "chkViewInactive";
			this.chkViewInactive.Required = false;
			this.chkViewInactive.Size = new System.Drawing.Size(157, 16);
			this.chkViewInactive.TabIndex = 8;
			this.chkViewInactive.Text = "Include Inactive Items";
			// 
			// btnEnter
			// 
			this.btnEnter.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnEnter.AssociatedLabel = null;
			this.btnEnter.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
			this.btnEnter.Location = new System.Drawing.Point(619, 180);
			this.btnEnter.Name = "btnEnter";
			this.btnEnter.Required = false;
			this.btnEnter.Size = new System.Drawing.Size(75, 23);
			this.btnEnter.TabIndex = 3;
			this.btnEnter.Text = "&Save";
			// 
			// btnCancelClose
			// 
			this.btnCancelClose.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancelClose.AssociatedLabel = null;
			this.btnCancelClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
			this.btnCancelClose.Location = new System.Drawing.Point(707, 180);
			this.btnCancelClose.Name = "btnCancelClose";
			this.btnCancelClose.Required = false;
			this.btnCancelClose.Size = new System.Drawing.Size(75, 23);
			this.btnCancelClose.TabIndex = 2;
			this.btnCancelClose.Text = "&Close";
			// 
			// btnSave
			// 
			this.btnSave.AssociatedLabel = null;
			this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnSave.Location = new System.Drawing.Point(0, 0);
			this.btnSave.Name = "btnSave";
			this.btnSave.Required = false;
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 0;
			// 
			// pnlTopSection
			// 
			this.pnlTopSection.BackColor = System.Drawing.Color.Transparent;
			this.pnlTopSection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlTopSection.CanGrowHorizontally = true;
			this.pnlTopSection.CanGrowVertically = true;
			this.pnlTopSection.Controls.AddRange(new System.Windows.Forms.Control[] {
																		 this.pnlTopLeft,
																		 this.pnlTopRight});
			this.pnlTopSection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTopSection.FixedHeight = 0;
			this.pnlTopSection.FixedWidth = 0;
			this.pnlTopSection.HeightFactor = 0.6;
			this.pnlTopSection.Location = new System.Drawing.Point(0, 0);
			this.pnlTopSection.Name = "pnlTopSection";
			this.pnlTopSection.Padding = new System.Windows.Forms.Padding(1);
			this.pnlTopSection.Size = new System.Drawing.Size(788, 281);
			this.pnlTopSection.TabIndex = 11;
			this.pnlTopSection.WidthFactor = 0.85;
			// 
			// pnlTopLeft
			// 
			this.pnlTopLeft.BackColor = System.Drawing.Color.Transparent;
			this.pnlTopLeft.CanGrowHorizontally = false;
			this.pnlTopLeft.CanGrowVertically = false;
			this.pnlTopLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																		this.trvTxPlanItems});
			this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTopLeft.FixedHeight = 0;
			this.pnlTopLeft.FixedWidth = 0;
			this.pnlTopLeft.HeightFactor = 1;
			this.pnlTopLeft.Location = new System.Drawing.Point(1, 1);
			this.pnlTopLeft.Name = "pnlTopLeft";
			this.pnlTopLeft.Padding = new System.Windows.Forms.Padding(8);
			this.pnlTopLeft.Size = new System.Drawing.Size(671, 277);
			this.pnlTopLeft.TabIndex = 2;
			this.pnlTopLeft.WidthFactor = 1;
			// 
			// trvTxPlanItems
			// 
			this.trvTxPlanItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.trvTxPlanItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trvTxPlanItems.Location = new System.Drawing.Point(8, 8);
			this.trvTxPlanItems.Name = "trvTxPlanItems";
			this.trvTxPlanItems.Size = new System.Drawing.Size(655, 261);
			this.trvTxPlanItems.TabIndex = 2;
			// 
			// pnlTopRight
			// 
			this.pnlTopRight.BackColor = System.Drawing.Color.Transparent;
			this.pnlTopRight.CanGrowHorizontally = false;
			this.pnlTopRight.CanGrowVertically = true;
			this.pnlTopRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																	   this.btnAddChild3,
																	   this.btnAddChild2,
																	   this.btnDelete,
																	   this.btnAddHighlighted,
																	   this.btnAddChild4,
																	   this.btnEditHighlighted,
																	   this.btnPrint,
																	   this.btnAddChild1});
			this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlTopRight.FixedHeight = 0;
			this.pnlTopRight.FixedWidth = 0;
			this.pnlTopRight.HeightFactor = 0.56;
			this.pnlTopRight.Location = new System.Drawing.Point(672, 1);
			this.pnlTopRight.Name = "pnlTopRight";
			this.pnlTopRight.Size = new System.Drawing.Size(113, 277);
			this.pnlTopRight.TabIndex = 13;
			this.pnlTopRight.WidthFactor = 1;
			// 
			// btnAddChild3
			// 
			this.btnAddChild3.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnAddChild3.AssociatedLabel = null;
			this.btnAddChild3.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnAddChild3.Enabled = false;
			this.btnAddChild3.Location = new System.Drawing.Point(8, 153);
			this.btnAddChild3.Name = "btnAddChild3";
			this.btnAddChild3.Required = false;
			this.btnAddChild3.Size = new System.Drawing.Size(99, 23);
			this.btnAddChild3.TabIndex = 6;
			this.btnAddChild3.Text = "A&ctivate";
			// 
			// btnAddChild2
			// 
			this.btnAddChild2.AssociatedLabel = null;
			this.btnAddChild2.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Child;
			this.btnAddChild2.Location = new System.Drawing.Point(8, 110);
			this.btnAddChild2.Name = "btnAddChild2";
			this.btnAddChild2.Required = false;
			this.btnAddChild2.Size = new System.Drawing.Size(99, 23);
			this.btnAddChild2.TabIndex = 5;
			this.btnAddChild2.Text = "Add &Child";
			this.btnAddChild2.Visible = false;
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnDelete.AssociatedLabel = null;
			this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnDelete.Location = new System.Drawing.Point(8, 214);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Required = false;
			this.btnDelete.Size = new System.Drawing.Size(99, 23);
			this.btnDelete.TabIndex = 8;
			this.btnDelete.Text = "Move Up";
			// 
			// btnAddHighlighted
			// 
			this.btnAddHighlighted.AssociatedLabel = null;
			this.btnAddHighlighted.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Child;
			this.btnAddHighlighted.Location = new System.Drawing.Point(8, 8);
			this.btnAddHighlighted.Name = "btnAddHighlighted";
			this.btnAddHighlighted.Required = false;
			this.btnAddHighlighted.Size = new System.Drawing.Size(99, 23);
			this.btnAddHighlighted.TabIndex = 2;
			this.btnAddHighlighted.Text = "&Add Item";
			// 
			// btnAddChild4
			// 
			this.btnAddChild4.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnAddChild4.AssociatedLabel = null;
			this.btnAddChild4.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnAddChild4.Location = new System.Drawing.Point(8, 182);
			this.btnAddChild4.Name = "btnAddChild4";
			this.btnAddChild4.Required = false;
			this.btnAddChild4.Size = new System.Drawing.Size(99, 23);
			this.btnAddChild4.TabIndex = 7;
			this.btnAddChild4.Text = "Deac&tivate";
			// 
			// btnEditHighlighted
			// 
			this.btnEditHighlighted.AssociatedLabel = null;
			this.btnEditHighlighted.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
			this.btnEditHighlighted.Location = new System.Drawing.Point(8, 39);
			this.btnEditHighlighted.Name = "btnEditHighlighted";
			this.btnEditHighlighted.Required = false;
			this.btnEditHighlighted.Size = new System.Drawing.Size(99, 23);
			this.btnEditHighlighted.TabIndex = 3;
			this.btnEditHighlighted.Text = "&Edit Item";
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnPrint.AssociatedLabel = null;
			this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnPrint.Location = new System.Drawing.Point(8, 245);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Required = false;
			this.btnPrint.Size = new System.Drawing.Size(99, 23);
			this.btnPrint.TabIndex = 9;
			this.btnPrint.Text = "Move Down";
			// 
			// btnAddChild1
			// 
			this.btnAddChild1.AssociatedLabel = null;
			this.btnAddChild1.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Item;
			this.btnAddChild1.Location = new System.Drawing.Point(8, 70);
			this.btnAddChild1.Name = "btnAddChild1";
			this.btnAddChild1.Required = false;
			this.btnAddChild1.Size = new System.Drawing.Size(99, 23);
			this.btnAddChild1.TabIndex = 4;
			this.btnAddChild1.Text = "&Delete Item";
			// 
			// AssessmentWizard
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																  this.pnlTopSection,
																  this.pblBottom});
			this.Name = "AssessmentWizard";
			this.tabDetails.ResumeLayout(false);
			this.tabTxPlan.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.tabGoal.ResumeLayout(false);
			this.nResizePanel4.ResumeLayout(false);
			this.nResizePanel10.ResumeLayout(false);
			this.nResizePanel11.ResumeLayout(false);
			this.tabProblem.ResumeLayout(false);
			this.nResizePanel1.ResumeLayout(false);
			this.nResizePanel2.ResumeLayout(false);
			this.nResizePanel3.ResumeLayout(false);
			this.tabCaseNote.ResumeLayout(false);
			this.tabIntervention.ResumeLayout(false);
			this.tabOutcome.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nGrid2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.pblBottom.ResumeLayout(false);
			this.pnlTopSection.ResumeLayout(false);
			this.pnlTopLeft.ResumeLayout(false);
			this.pnlTopRight.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion Windows Designer Code
		#region FormLoad Methods

		/// <summary>
		/// Calling this has no effect; the screen keeps what InitializeComponent set.
		/// </summary>
		public void RefreshScreen()
		{
		}

		#endregion

		#region Events

		#region Tree Events
		#endregion Tree Events

		#region Button Events

		/// <summary>
		/// Matches the PaintEventHandler signature, but InitializeComponent attaches it to no
		/// control, and its body is empty.
		/// </summary>
		private void pnlOutcomeLeft_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}
		#endregion Button Events

        /// <summary>
        /// InitializeComponent subscribes this method to tabCaseNote.Click. Renaming or removing it
        /// also requires removing that subscription, or the form will not compile.
        /// </summary>
        private void tabCaseNote_Click(object sender, EventArgs e)
        {

        }
		#endregion Events
    }
}

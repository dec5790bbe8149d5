/*
 * Shows a patient's blood alcohol test results in a read-only grid and lets the user add, edit or
 * soft-delete one result at a time through the detail controls below it. Display builds the
 * controls and calls InitForm, which fetches the test types and the current patient's results from
 * the service, binds that list to the grid and copies the selected row into the detail controls. A
 * mode field moves between InitialNoData and Add or Edit, and SetFormState turns that mode into
 * enabled controls; it also locks the patient in the main window while editing and unlocks it
 * afterwards. A save writes the detail controls back into the matching record in the bound list
 * and sends it to the service. A new record sits in that list with ID 0 until it is saved, and a
 * delete is a save with the Deleted flag set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Solsalio.Common.Forms;

using Xceed.Grid;

namespace Solsalio.Client;
/// <summary>
/// Child document whose panel this.pnlMain is not declared here and comes from the base type;
/// IsLocked, NeedsPatientRefresh, IsPatientAware and PatientID are used unqualified in the same
/// way.
/// </summary>
public class BloodAlcoholHistory : MethCenteredSDIChildDoc

{

	#region Private Constants
	private Tortara.Framework.Controls.NCheckBox chkShowDeleted;

	private System.ComponentModel.IContainer components;
	private Tortara.Framework.Controls.NPanel pnlDetails;
	private Tortara.Framework.Controls.NPanel pnlSave;

	private Tortara.Framework.Controls.NButton btnCancel;
	private Tortara.Framework.Controls.NButton btnSave;
	private Tortara.Framework.Controls.NPanel nPanel1;

	/// <summary>

	/// This Class's Name... its strange we need to specify this

	/// </summary>

	private const string CLASS_NAME = "BloodAlcoholHistory";

	#endregion Private Constants



	#region Private Properties

	/// <summary>

	/// Tracks the current "mode" of this form... use the enumerations we define below

	/// </summary>

	private Tortara.Framework.Remote.Shared.Enumerators.FormModes _currentMode;
	private Tortara.Framework.Controls.NNicePanel nnPnlDetails;
	private Tortara.Framework.Controls.NGroupBox grpDetails;
	private Tortara.Framework.Controls.NSimpleTextBox txtComment;
	private Tortara.Framework.Controls.NLabel lblComment;
	private Tortara.Framework.Controls.NNumericTextBox nTxtResult;
	private Tortara.Framework.Controls.NLabel lblResult;
	private Tortara.Framework.Controls.NJanusCalendar dteTestDate;
	private Tortara.Framework.Controls.NLabel lblTestDate;
	private Tortara.Framework.Controls.NPanel pnlButtons;
	private Tortara.Framework.Controls.NButton btnDelete;
	private Tortara.Framework.Controls.NButton btnEdit;
	private Tortara.Framework.Controls.NButton btnAdd;

	#endregion Private Properties

	private Tortara.Framework.Controls.NStandardCombo cboTestType;
	private Tortara.Framework.Controls.NLabel lblTestType;
	/// <summary>
	/// The records bound to grdDetails. RetrieveData replaces the whole list, AddNewRow and
	/// RemoveNewRowOnCancel add and drop the unsaved ID 0 record, and SaveData changes entries in
	/// place.
	/// </summary>
	private List<Tortara.Framework.WebAPI.Shared.DrugScreen.BloodAlcoholHistory.BloodAlcoholTestResult> _results;
	private Tortara.Framework.Controls.NPanel pnlGrid;
	private Tortara.Framework.Controls.NGrid grdDetails;
	private Xceed.Grid.DataRow dataRowTemplate1;
	private Xceed.Grid.ColumnManagerRow columnManagerRow1;
	protected Tortara.Framework.Controls.NLabel lblRequired;

	/// <summary>
	/// Constructor for this form
	/// </summary>
	public BloodAlcoholHistory()
	{

	}



	#region Component Designer generated code


	/// <summary>

	/// Required method for Designer support - the contents of this method shouldn't be modified or moved.

	/// You can create designer generated code using the vs.net WYSIWYG editor or you can type it yourself!  

	/// </summary>

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
		PureComponents.NicePanel.HeaderImage nicePanelHeaderImage1 = new PureComponents.NicePanel.HeaderImage();
		PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
		PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
		PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
		PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
		PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
		this.nPanel1 = new Tortara.Framework.Controls.NPanel();
		this.chkShowDeleted = new Tortara.Framework.Controls.NCheckBox();
		this.pnlSave = new Tortara.Framework.Controls.NPanel();
		this.lblRequired = new Tortara.Framework.Controls.NLabel();
		this.btnCancel = new Tortara.Framework.Controls.NButton();
		this.btnSave = new Tortara.Framework.Controls.NButton();
		this.pnlDetails = new Tortara.Framework.Controls.NPanel();
		this.nnPnlDetails = new Tortara.Framework.Controls.NNicePanel();
		this.grpDetails = new Tortara.Framework.Controls.NGroupBox();
		this.cboTestType = new Tortara.Framework.Controls.NStandardCombo();
		this.lblTestType = new Tortara.Framework.Controls.NLabel();
		this.txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
		this.lblComment = new Tortara.Framework.Controls.NLabel();
		this.nTxtResult = new Tortara.Framework.Controls.NNumericTextBox();
		this.lblResult = new Tortara.Framework.Controls.NLabel();
		this.dteTestDate = new Tortara.Framework.Controls.NJanusCalendar();
		this.lblTestDate = new Tortara.Framework.Controls.NLabel();
		this.pnlButtons = new Tortara.Framework.Controls.NPanel();
		this.btnDelete = new Tortara.Framework.Controls.NButton();
		this.btnEdit = new Tortara.Framework.Controls.NButton();
		this.btnAdd = new Tortara.Framework.Controls.NButton();
		this.pnlGrid = new Tortara.Framework.Controls.NPanel();
		this.grdDetails = new Tortara.Framework.Controls.NGrid();
		this.dataRowTemplate1 = new Xceed.Grid.DataRow();
		this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
		this.pnlMain.SuspendLayout();
		this.nPanel1.SuspendLayout();
		this.pnlSave.SuspendLayout();
		this.pnlDetails.SuspendLayout();
		this.nnPnlDetails.SuspendLayout();
		this.grpDetails.SuspendLayout();
		this.pnlButtons.SuspendLayout();
		this.pnlGrid.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
		this.SuspendLayout();
		// 
		// pnlMain
		// 
		this.pnlMain.Controls.Add(this.pnlGrid);
		this.pnlMain.Controls.Add(this.nPanel1);
		this.pnlMain.Controls.Add(this.pnlButtons);
		this.pnlMain.Controls.Add(this.pnlDetails);
		this.pnlMain.Controls.Add(this.pnlSave);
		// 
		// nPanel1
		// 
		this.nPanel1.AssociatedLabel = null;
		this.nPanel1.BackColor = System.Drawing.Color.Transparent;
		this.nPanel1.CanGrowHorizontally = false;
		this.nPanel1.CanGrowVertically = false;
		this.nPanel1.Controls.Add(this.chkShowDeleted);
		this.nPanel1.Dock = System.Windows.Forms.DockStyle.Top;
		this.nPanel1.FixedHeight = 0D;
		this.nPanel1.FixedWidth = 0D;
		this.nPanel1.HeightFactor = 1D;
		this.nPanel1.Location = new System.Drawing.Point(0, 0);
		this.nPanel1.Name = "nPanel1";
		this.nPanel1.Required = false;
		this.nPanel1.Size = new System.Drawing.Size(784, 21);
		this.nPanel1.TabIndex = 0;
		this.nPanel1.WidthFactor = 1D;
		// 
		// chkShowDeleted
		// 
		this.chkShowDeleted.AssociatedLabel = null;
		this.chkShowDeleted.AutoSize = true;
		this.chkShowDeleted.IsDirty = false;
		this.chkShowDeleted.Location = new System.Drawing.Point(680, 4);
		this.chkShowDeleted.Name = "chkShowDeleted";
		this.chkShowDeleted.Required = false;
		this.chkShowDeleted.Size = new System.Drawing.Size(101, 17);
		this.chkShowDeleted.TabIndex = 0;
		this.chkShowDeleted.Text = "Include Deleted";
		this.chkShowDeleted.UseVisualStyleBackColor = true;
		this.chkShowDeleted.CheckedChanged += new System.EventHandler(this.chkShowDeleted_CheckedChanged);
		// 
		// pnlSave
		// 
		this.pnlSave.AssociatedLabel = null;
		this.pnlSave.BackColor = System.Drawing.Color.Transparent;
		this.pnlSave.CanGrowHorizontally = false;
		this.pnlSave.CanGrowVertically = false;

		this.pnlSave.Controls.Add(this.lblRequired);
		this.pnlSave.Controls.Add(this.btnCancel);
		this.pnlSave.Controls.Add(this.btnSave);
		this.pnlSave.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.pnlSave.FixedHeight = 0D;
		this.pnlSave.FixedWidth = 0D;
		this.pnlSave.HeightFactor = 1D;
		this.pnlSave.Location = new System.Drawing.Point(0, 459);
		this.pnlSave.Name = "pnlSave";
		this.pnlSave.Required = false;
		this.pnlSave.Size = new System.Drawing.Size(784, 31);
		this.pnlSave.TabIndex = 2;
		this.pnlSave.WidthFactor = 1D;
		// 
		// lblRequired
		// 
		this.lblRequired.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.lblRequired.AssociatedLabel = null;
		this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
		this.lblRequired.IsDataLabel = false;
		this.lblRequired.Location = new System.Drawing.Point(22, 6);
		this.lblRequired.Name = "lblRequired";
		this.lblRequired.Required = false;
		this.lblRequired.Size = new System.Drawing.Size(96, 16);
		this.lblRequired.TabIndex = 16;
		this.lblRequired.Text = "* Required Fields";
		this.lblRequired.Visible = false;
		// 
		// btnCancel
		// 
		this.btnCancel.AssociatedLabel = null;
		this.btnCancel.AssociatedMenuName = null;
		this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
		this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.btnCancel.Location = new System.Drawing.Point(704, 4);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Required = false;
		this.btnCancel.Size = new System.Drawing.Size(75, 23);
		this.btnCancel.TabIndex = 1;
		this.btnCancel.Text = "&Cancel";
		this.btnCancel.UseVisualStyleBackColor = true;
		this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		// 
		// btnSave
		// 
		this.btnSave.AssociatedLabel = null;
		this.btnSave.AssociatedMenuName = null;
		this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
		this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.btnSave.Location = new System.Drawing.Point(623, 4);
		this.btnSave.Name = "btnSave";
		this.btnSave.Required = false;
		this.btnSave.Size = new System.Drawing.Size(75, 23);
		this.btnSave.TabIndex = 0;
		this.btnSave.Text = "&Save";
		this.btnSave.UseVisualStyleBackColor = true;
		this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
		// 
		// pnlDetails
		// 
		this.pnlDetails.AssociatedLabel = null;
		this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
		this.pnlDetails.CanGrowHorizontally = false;
		this.pnlDetails.CanGrowVertically = false;
		this.pnlDetails.Controls.Add(this.nnPnlDetails);
		this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.pnlDetails.FixedHeight = 0D;
		this.pnlDetails.FixedWidth = 0D;
		this.pnlDetails.HeightFactor = 1D;
		this.pnlDetails.Location = new System.Drawing.Point(0, 258);
		this.pnlDetails.Name = "pnlDetails";
		this.pnlDetails.Required = false;
		this.pnlDetails.Size = new System.Drawing.Size(784, 201);
		this.pnlDetails.TabIndex = 1;
		this.pnlDetails.WidthFactor = 1D;
		// 
		// nnPnlDetails
		// 
		this.nnPnlDetails.AssociatedLabel = null;
		this.nnPnlDetails.BackColor = System.Drawing.Color.Transparent;
		this.nnPnlDetails.CanGrowHorizontally = false;
		this.nnPnlDetails.CanGrowVertically = false;
		containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
		containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
		containerImage1.Image = null;
		containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
		containerImage1.Transparency = 50;
		this.nnPnlDetails.ContainerImage = containerImage1;
		this.nnPnlDetails.Controls.Add(this.grpDetails);
		this.nnPnlDetails.FixedHeight = 0D;
		this.nnPnlDetails.FixedWidth = 0D;
		nicePanelHeaderImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
		nicePanelHeaderImage1.Image = null;
		this.nnPnlDetails.FooterImage = nicePanelHeaderImage1;
		this.nnPnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
		this.nnPnlDetails.FooterVisible = false;
		this.nnPnlDetails.ForeColor = System.Drawing.Color.Black;
		headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.Question;
		headerImage1.Image = null;
		this.nnPnlDetails.HeaderImage = headerImage1;
		this.nnPnlDetails.HeaderText = "NPanelBase";
		this.nnPnlDetails.HeaderVisible = false;
		this.nnPnlDetails.HeightFactor = 1D;
		this.nnPnlDetails.IsExpanded = true;
		this.nnPnlDetails.Location = new System.Drawing.Point(4, 2);
		this.nnPnlDetails.Margin = new System.Windows.Forms.Padding(10);
		this.nnPnlDetails.Name = "nnPnlDetails";
		this.nnPnlDetails.OriginalFooterVisible = false;
		this.nnPnlDetails.OriginalHeight = 0;
		this.nnPnlDetails.Required = false;
		this.nnPnlDetails.Size = new System.Drawing.Size(774, 194);
		containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
		containerStyle1.BaseColor = System.Drawing.Color.Transparent;
		containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
		containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.FourSided;
		containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
		containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
		containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.ForwardDiagonalBrush;
		containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
		containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
		containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
		containerStyle1.ForeColor = System.Drawing.Color.Black;
		containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
		panelStyle1.ContainerStyle = containerStyle1;
		panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
		panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
		panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
		panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalGradient;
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
		panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.VerticalGradient;
		panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
		panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
		panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
		panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
		panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
		panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
		panelStyle1.HeaderStyle = panelHeaderStyle2;
		this.nnPnlDetails.Style = panelStyle1;
		this.nnPnlDetails.TabIndex = 0;
		this.nnPnlDetails.WidthFactor = 1D;
		// 
		// grpDetails
		// 
		this.grpDetails.AssociatedLabel = null;
		this.grpDetails.CanGrowHorizontally = false;
		this.grpDetails.CanGrowVertically = false;
		this.grpDetails.Controls.Add(this.cboTestType);
		this.grpDetails.Controls.Add(this.lblTestType);
		this.grpDetails.Controls.Add(this.txtComment);
		this.grpDetails.Controls.Add(this.lblComment);
		this.grpDetails.Controls.Add(this.nTxtResult);
		this.grpDetails.Controls.Add(this.lblResult);
		this.grpDetails.Controls.Add(this.dteTestDate);
		this.grpDetails.Controls.Add(this.lblTestDate);
		this.grpDetails.FixedHeight = 0D;
		this.grpDetails.FixedWidth = 0D;
		this.grpDetails.HeightFactor = 1D;
		this.grpDetails.Location = new System.Drawing.Point(4, 0);
		this.grpDetails.Margin = new System.Windows.Forms.Padding(10);
		this.grpDetails.Name = "grpDetails";
		this.grpDetails.Padding = new System.Windows.Forms.Padding(10);
		this.grpDetails.Required = false;
		this.grpDetails.Size = new System.Drawing.Size(766, 189);
		this.grpDetails.TabIndex = 0;
		this.grpDetails.TabStop = false;
		this.grpDetails.Text = "Details";
		this.grpDetails.WidthFactor = 1D;
		// 
		// cboTestType
		// 
		this.cboTestType.AssociatedLabel = this.lblTestType;
		this.cboTestType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		this.cboTestType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cboTestType.FormattingEnabled = true;
		this.cboTestType.IsDirty = false;
		this.cboTestType.Location = new System.Drawing.Point(71, 20);
		this.cboTestType.Name = "cboTestType";
		this.cboTestType.Required = true;
		this.cboTestType.Size = new System.Drawing.Size(121, 21);
		this.cboTestType.TabIndex = 0;
		this.cboTestType.SelectedIndexChanged += new System.EventHandler(this.cboTestType_SelectedIndexChanged);
		// 
		// lblTestType
		// 
		this.lblTestType.AssociatedLabel = null;
		this.lblTestType.AutoSize = true;
		this.lblTestType.IsDataLabel = false;
		this.lblTestType.Location = new System.Drawing.Point(7, 23);
		this.lblTestType.Name = "lblTestType";
		this.lblTestType.Required = false;
		this.lblTestType.Size = new System.Drawing.Size(58, 13);
		this.lblTestType.TabIndex = 6;
		this.lblTestType.Text = "Test Type:";
		// 
		// txtComment
		// 
		this.txtComment.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
		this.txtComment.AssociatedLabel = this.lblComment;
		this.txtComment.HiddenText = "";
		this.txtComment.IsDirty = false;
		this.txtComment.Location = new System.Drawing.Point(71, 46);
		this.txtComment.MaxLength = 1000;
		this.txtComment.Multiline = true;
		this.txtComment.Name = "txtComment";
		this.txtComment.Required = false;
		this.txtComment.ShowCutCopyPasteContextMenu = false;
		this.txtComment.Size = new System.Drawing.Size(670, 130);
		this.txtComment.TabIndex = 3;
		this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.MultiLineLargeVertical;
		this.txtComment.UnderlineYOffset = 0;
		this.txtComment.TextChanged += new System.EventHandler(this.txtComment_TextChanged);
		// 
		// lblComment
		// 
		this.lblComment.AssociatedLabel = null;
		this.lblComment.AutoSize = true;
		this.lblComment.IsDataLabel = false;
		this.lblComment.Location = new System.Drawing.Point(7, 49);
		this.lblComment.Name = "lblComment";
		this.lblComment.Required = false;
		this.lblComment.Size = new System.Drawing.Size(54, 13);
		this.lblComment.TabIndex = 4;
		this.lblComment.Text = "Comment:";
		// 
		// nTxtResult
		// 
		this.nTxtResult.AllowNegative = false;
		this.nTxtResult.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
		this.nTxtResult.AssociatedLabel = this.lblResult;
		this.nTxtResult.ForceDecimals = false;
		this.nTxtResult.HiddenText = "";
		this.nTxtResult.IsDirty = false;
		this.nTxtResult.Location = new System.Drawing.Point(443, 21);
		this.nTxtResult.MaxValue = 0.999D;
		this.nTxtResult.MinValue = 0D;
		this.nTxtResult.Name = "nTxtResult";
		this.nTxtResult.NumberOfDecimalDigits = 3;
		this.nTxtResult.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Positive;
		this.nTxtResult.Required = true;
		this.nTxtResult.ShowCutCopyPasteContextMenu = false;
		this.nTxtResult.Size = new System.Drawing.Size(50, 19);
		this.nTxtResult.TabIndex = 2;
		this.nTxtResult.UnderlineYOffset = 0;
		this.nTxtResult.TextChanged += new System.EventHandler(this.nTxtResult_TextChanged);
		// 
		// lblResult
		// 
		this.lblResult.AssociatedLabel = null;
		this.lblResult.AutoSize = true;
		this.lblResult.IsDataLabel = false;
		this.lblResult.Location = new System.Drawing.Point(397, 23);
		this.lblResult.Name = "lblResult";
		this.lblResult.Required = false;
		this.lblResult.Size = new System.Drawing.Size(40, 13);
		this.lblResult.TabIndex = 2;
		this.lblResult.Text = "Result:";
		this.lblResult.Click += new System.EventHandler(this.lblResult_Click);
		// 
		// dteTestDate
		// 
		this.dteTestDate.AssociatedLabel = this.lblTestDate;
		this.dteTestDate.BindableValue = new System.DateTime(2016, 4, 19, 0, 0, 0, 0);
		this.dteTestDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
		this.dteTestDate.DropDownCalendar.Name = "";
		this.dteTestDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
		this.dteTestDate.DropDownCalendar.TabIndex = 0;
		this.dteTestDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.AlwaysEditable;
		this.dteTestDate.IsDirty = false;
		this.dteTestDate.Location = new System.Drawing.Point(274, 20);
		this.dteTestDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
		this.dteTestDate.Name = "dteTestDate";
		this.dteTestDate.Nullable = true;
		this.dteTestDate.Required = true;
		this.dteTestDate.Size = new System.Drawing.Size(84, 20);
		this.dteTestDate.TabIndex = 1;
		this.dteTestDate.Value = new System.DateTime(2016, 4, 19, 0, 0, 0, 0);
		this.dteTestDate.ValueChanged += new System.EventHandler(this.dteTestDate_ValueChanged);
		this.dteTestDate.Click += new System.EventHandler(this.dteTestDate_Click);
		// 
		// lblTestDate
		// 
		this.lblTestDate.AssociatedLabel = null;
		this.lblTestDate.AutoSize = true;
		this.lblTestDate.IsDataLabel = false;
		this.lblTestDate.Location = new System.Drawing.Point(211, 23);
		this.lblTestDate.Name = "lblTestDate";
		this.lblTestDate.Required = false;
		this.lblTestDate.Size = new System.Drawing.Size(57, 13);
		this.lblTestDate.TabIndex = 0;
		this.lblTestDate.Text = "Test Date:";
		// 
		// pnlButtons
		// 
		this.pnlButtons.AssociatedLabel = null;
		this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
		this.pnlButtons.CanGrowHorizontally = false;
		this.pnlButtons.CanGrowVertically = false;
		this.pnlButtons.Controls.Add(this.btnDelete);
		this.pnlButtons.Controls.Add(this.btnEdit);
		this.pnlButtons.Controls.Add(this.btnAdd);
		this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.pnlButtons.FixedHeight = 0D;
		this.pnlButtons.FixedWidth = 0D;
		this.pnlButtons.HeightFactor = 1D;
		this.pnlButtons.Location = new System.Drawing.Point(0, 223);
		this.pnlButtons.Name = "pnlButtons";
		this.pnlButtons.Required = false;
		this.pnlButtons.Size = new System.Drawing.Size(784, 35);
		this.pnlButtons.TabIndex = 0;
		this.pnlButtons.WidthFactor = 1D;
		// 
		// btnDelete
		// 
		this.btnDelete.AssociatedLabel = null;
		this.btnDelete.AssociatedMenuName = null;
		this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
		this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.btnDelete.Location = new System.Drawing.Point(165, 6);
		this.btnDelete.Name = "btnDelete";
		this.btnDelete.Required = false;
		this.btnDelete.Size = new System.Drawing.Size(75, 23);
		this.btnDelete.TabIndex = 2;
		this.btnDelete.Text = "&Delete";
		this.btnDelete.UseVisualStyleBackColor = true;
		this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
		// 
		// btnEdit
		// 
		this.btnEdit.AssociatedLabel = null;
		this.btnEdit.AssociatedMenuName = null;
		this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
		this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.btnEdit.Location = new System.Drawing.Point(84, 6);
		this.btnEdit.Name = "btnEdit";
		this.btnEdit.Required = false;
		this.btnEdit.Size = new System.Drawing.Size(75, 23);
		this.btnEdit.TabIndex = 1;
		this.btnEdit.Text = "&Edit";
		this.btnEdit.UseVisualStyleBackColor = true;
		this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
		// 
		// btnAdd
		// 
		this.btnAdd.AssociatedLabel = null;
		this.btnAdd.AssociatedMenuName = null;
		this.btnAdd.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
		this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.btnAdd.Location = new System.Drawing.Point(3, 6);
		this.btnAdd.Name = "btnAdd";
		this.btnAdd.Required = false;
		this.btnAdd.Size = new System.Drawing.Size(75, 23);
		this.btnAdd.TabIndex = 0;
		this.btnAdd.Text = "&New";
		this.btnAdd.UseVisualStyleBackColor = true;
		this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
		// 
		// pnlGrid
		// 
		this.pnlGrid.AssociatedLabel = null;
		this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
		this.pnlGrid.CanGrowHorizontally = false;
		this.pnlGrid.CanGrowVertically = false;
		this.pnlGrid.Controls.Add(this.grdDetails);
		this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pnlGrid.FixedHeight = 0D;
		this.pnlGrid.FixedWidth = 0D;
		this.pnlGrid.HeightFactor = 1D;
		this.pnlGrid.Location = new System.Drawing.Point(0, 21);
		this.pnlGrid.Name = "pnlGrid";
		this.pnlGrid.Padding = new System.Windows.Forms.Padding(5);
		this.pnlGrid.Required = false;
		this.pnlGrid.Size = new System.Drawing.Size(784, 202);
		this.pnlGrid.TabIndex = 9;
		this.pnlGrid.WidthFactor = 1D;
		// 
		// grdDetails
		// 
		this.grdDetails.AllowCellNavigation = false;
		this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
		this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
		this.grdDetails.FixedColumnSplitter.Visible = false;
		this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
		this.grdDetails.Location = new System.Drawing.Point(5, 5);
		this.grdDetails.Margin = new System.Windows.Forms.Padding(10);
		this.grdDetails.Name = "grdDetails";
		this.grdDetails.ReadOnly = true;
		this.grdDetails.RowSelectorPane.Visible = false;
		this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
		this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
		this.grdDetails.Size = new System.Drawing.Size(774, 192);
		this.grdDetails.TabIndex = 0;
		this.grdDetails.UIStyle = Xceed.UI.UIStyle.Office2003;
		this.grdDetails.CurrentRowChanged += new System.EventHandler(this.grdDetails_CurrentRowChanged);
		// 
		// BloodAlcoholHistory
		// 
		this.Name = CLASS_NAME;
		this.pnlMain.ResumeLayout(false);
		this.nPanel1.ResumeLayout(false);
		this.nPanel1.PerformLayout();
		this.pnlSave.ResumeLayout(false);
		this.pnlDetails.ResumeLayout(false);
		this.nnPnlDetails.ResumeLayout(false);
		this.grpDetails.ResumeLayout(false);
		this.grpDetails.PerformLayout();
		this.pnlButtons.ResumeLayout(false);
		this.pnlGrid.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
		this.ResumeLayout(false);

	}

	#endregion Component Designer generated code



	#region Public Methods


	/// <summary>

	/// Launches this screen with an optional parameter list

	/// </summary>

	/// <param name="arguments">List of launch arguments</param>

	public override void Display(params object[] arguments)
	{
		// The method name is pushed onto or wrapped into any exception raised here, so the error
		// shows which method of CLASS_NAME failed; the arguments are not read.
		string methodName = "Display";
		try
		{
			// The controls are built here rather than in the empty constructor, so no control
			// exists until Display runs.
			this.InitializeComponent();

			InitForm();
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			// A framework exception already carries a call stack, so this frame is only added to
			// it before it is rethrown.
			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			// Database errors and any other exception are wrapped with this class and method name,
			// so callers see one exception type.
			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	/// <summary>

	/// Launches this screen with an optional option parameter.

	/// </summary>

	public override void Display(params string[] arguments)
	{
		// Same steps as the object overload; these string arguments are not read either.
		string methodName = "Display";
		try
		{
			this.InitializeComponent();

			InitForm();
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	/// <summary>

	/// Re-displays this screen

	/// </summary>

	public override void RefreshScreen()
	{
		string methodName = "RefreshScreen";
		try
		{
			// Be sure that ENTER button is mapped to Save button, if present

			MainSDIForm.AcceptButton = btnSave;

			// Is the patient unlocked?

			if (IsLocked == false)
			{
				// Do we need to refresh?

				if (NeedsPatientRefresh == true)
				{
					// Details are blanked before the reload because FillControlsFromCurrentRow
					// only writes when a row is selected, so values from the previous patient
					// would otherwise stay visible.
					ClearDetails();

					InitForm();
				}
			}
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	#endregion Public Methods



	#region Private Methods


	/// <summary>

	/// Initializes this screen

	/// </summary>

	private void InitForm()
	{
		string methodName = "InitForm";
		try
		{
			// Make this form patient aware...

			IsPatientAware = true;


			// Move the save button to the bottom of this control

			pnlSave.Location = new System.Drawing.Point(0, Height - pnlSave.Height);


			// SetFormState runs on whatever _currentMode holds. CheckPatientInvalid comes after
			// it, so with no patient its lock overrides the controls SetFormState enabled.
			SetFormState();

			CheckPatientInvalid();

			// Test types are loaded before the results, so the combo has its list before
			// FillControlsFromCurrentRow sets SelectedValue.
			LoadListAndCombos();

			// The list must be fetched before BindGrid, and InitGrid must define the columns
			// before binding so the named cells read later exist.
			RetrieveData();

			InitGrid();

			BindGrid();

			// Row changes raised during binding are ignored because _ignoreRowChanged starts true,
			// so the controls are filled once here explicitly.
			FillControlsFromCurrentRow();

			// From here on, moving to another row refills the detail controls through
			// grdDetails_CurrentRowChanged.
			_ignoreRowChanged = false;

			// Edit and Delete follow the selection after binding; with no selected row both stay
			// disabled.
			ToggleEditButton();

			ToggleDeleteButton();

			// With no selected row, the date box shows today. Otherwise it keeps the selected
			// row's test date.
			if (grdDetails.SelectedRows.Count == 0)
			{
				dteTestDate.Value = DateTime.Now;
			}

		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	private void ToggleEditButton()
	{
		// Enabled only while some row is selected. Unlike EnableAddEditDelete, this ignores both
		// the mode and the data row count.
		btnEdit.Enabled = grdDetails.SelectedRows.Count > 0;
	}

	private void ToggleDeleteButton()
	{
		btnDelete.Enabled = grdDetails.SelectedRows.Count > 0;
	}

	/// <summary>

	/// Clears details

	/// </summary>

	private void ClearDetails()
	{
		string methodName = "ClearDetails";
		try
		{
			dteTestDate.Text = "";
			// The text and the bound value are reset separately, so the nullable date box ends up
			// empty rather than holding the last date.
			dteTestDate.BindableValue = null;
			txtComment.Text = "";
			nTxtResult.Text = "";
			// Index -1 leaves the combo with no selection, unlike the ID 1 default that
			// LoadListAndCombos sets.
			cboTestType.SelectedIndex = -1;

		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	private void SetFormState()
	{
		string methodName = "SetFormState";
		try
		{
			// Only the three modes below change anything; any other value leaves the controls as
			// they are.
			switch (_currentMode)
			{
				case Tortara.Framework.Remote.Shared.Enumerators.FormModes.InitialNoData:
					// The panel stays enabled but the inputs inside it are disabled, so the
					// selected record is shown read-only.
					nnPnlDetails.Enabled = true;
					cboTestType.Enabled = false;
					dteTestDate.Enabled = false;
					txtComment.Enabled = false;
					nTxtResult.Enabled = false;

					btnSave.Enabled = false;
					btnCancel.Enabled = true;
					// With nothing being edited the cancel button closes the screen, which
					// btnCancel_Click handles in its InitialNoData branch.
					btnCancel.Text = "&Close";

					grdDetails.Enabled = true;
					chkShowDeleted.Enabled = true;

					// Add is re-enabled; Edit and Delete also need at least one data row and a
					// selected row.
					EnableAddEditDelete(true);

					// Ending an add or edit releases the patient lock taken by the parameterless
					// LockForm, so patient search works again.
					UnlockForm();


					lblRequired.Visible = false;


					// Label colors marked by a failed validation go back to normal.
					Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(grpDetails, Color.Empty);


					// No pending changes remain once the form is back in this mode.
					_isDirty = false;



					break;
				case Tortara.Framework.Remote.Shared.Enumerators.FormModes.Add:
				// Add and Edit share one layout: inputs on, Save on, and the button reads Cancel
				// again.
				case Tortara.Framework.Remote.Shared.Enumerators.FormModes.Edit:
					nnPnlDetails.Enabled = true;
					cboTestType.Enabled = true;
					dteTestDate.Enabled = true;
					txtComment.Enabled = true;
					nTxtResult.Enabled = true;

					btnSave.Enabled = true;
					btnCancel.Enabled = true;
					btnCancel.Text = "&Cancel";

					// The grid and the deleted filter are disabled so the current row, which
					// SaveData reads the record ID from, cannot change in the middle of an edit.
					grdDetails.Enabled = false;
					chkShowDeleted.Enabled = false;


					EnableAddEditDelete(false);


					// The parameterless overload locks the patient in the main window, not this
					// form's controls; LockForm(bool) is the one that disables controls.
					LockForm();



					break;
			}
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	/// <summary>

	/// Enables add/edit/delete buttons

	/// </summary>

	private void EnableAddEditDelete(bool enable)
	{
		string methodName = "EnableDisableAddEditDelete";
		try
		{
			btnAdd.Enabled = enable;
			if (enable)
			{
				// Edit and Delete need both a data row and a selection. For example, an empty
				// result list leaves both off even when enable is true.
				btnEdit.Enabled = grdDetails.DataRows.Count > 0 && grdDetails.SelectedRows.Count > 0;
				btnDelete.Enabled = grdDetails.DataRows.Count > 0 && grdDetails.SelectedRows.Count > 0;
			}
			else
			{
				btnEdit.Enabled = false;
				btnDelete.Enabled = false;
			}

		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	private void LoadListAndCombos()
	{
		string methodName = "LoadListAndCombos";
		try
		{

			// The service call runs on a thread-pool task and .Result blocks until it finishes, so
			// a failure arrives as an AggregateException and is wrapped by the general catch. The
			// list is kept in the types field because MapFieldsForSave looks up descriptions in
			// it.
			types = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.BloodAlcoholTestServiceWrapper.GetBloodAlcoholTestTypes(MainSDIForm.Server)).Result;

			// DisplayMember and ValueMember are set before DataSource, so the binding uses them
			// from the start.
			cboTestType.DisplayMember = "Description";
			cboTestType.ValueMember = "ID";
			cboTestType.DataSource = types;

			cboTestType.SelectedValue = 1; // 1 Is no value

		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	private void InitGrid()
	{
		string methodName = "InitGrid";
		try
		{
			// Let's set the columns from scratch, not using auto-generate, that way we can manipulate them
			// extensively

			grdDetails.Columns.Clear();

			// This first set is just plain "stupid underlying data" columns

			DataBoundColumn pkColumn = new DataBoundColumn("ID");
			// Hidden columns still carry values. SaveData reads the ID cell, and
			// FillControlsFromCurrentRow reads TestDate, Comment, TestTypeID and ResultValue by
			// name, so these columns must stay in the grid even when not shown.
			pkColumn.Visible = false;




			DataBoundColumn pColumn = new DataBoundColumn("PatientID");
			pColumn.Visible = false;



			DataBoundColumn resultValueColumn = new DataBoundColumn("ResultValue");
			resultValueColumn.Title = "Result Value";
			resultValueColumn.Width = 75;



			DataBoundColumn testDateColumn = new DataBoundColumn("TestDate");
			testDateColumn.Width = 80;


			DataBoundColumn commentColumn = new DataBoundColumn("Comment");
			// MinWidth rather than Width, so the comment column never shrinks below 390.
			commentColumn.MinWidth = 390;



			DataBoundColumn deletedColumn = new DataBoundColumn("Deleted");
			deletedColumn.Visible = true;
			deletedColumn.Width = 60;




			DataBoundColumn enteredByColumn = new DataBoundColumn("EnteredBy");
			enteredByColumn.Visible = false;
			enteredByColumn.Width = 60;


			DataBoundColumn entryDateColumn = new DataBoundColumn("EntryDate");
			entryDateColumn.Title = "Entry Date";
			entryDateColumn.Visible = false;



			DataBoundColumn testTypeIDColumn = new DataBoundColumn("TestTypeID");
			testTypeIDColumn.Visible = false;


			DataBoundColumn testTypeIDDescColumn = new DataBoundColumn("TestTypeIDDesc");
			testTypeIDDescColumn.Title = "Test Type";
			testTypeIDDescColumn.Width = 75;



			DataBoundColumn enteredByDisplayColumn = new DataBoundColumn("EnteredByDisplay");
			enteredByDisplayColumn.Title = "Entered By";
			enteredByDisplayColumn.Width = 75;


			DataBoundColumn modifiedByColumn = new DataBoundColumn("ModifiedBy");
			modifiedByColumn.Title = "Modified By";
			modifiedByColumn.Visible = false;



			DataBoundColumn modifiedDateColumn = new DataBoundColumn("ModifiedDate");
			modifiedDateColumn.Title = "Modified Date";
			modifiedDateColumn.Visible = false;




			// Now we can create our columns on the fly...

			testDateColumn.VisibleIndex = 1;
			// VisibleIndex, not the order of Columns.Add below, sets what the user sees: Test
			// Date, Test Type, Result Value, Entered By, Comment, Deleted. Entry Date has index 4
			// but stays hidden.
			testTypeIDDescColumn.VisibleIndex = 2;
			resultValueColumn.VisibleIndex = 3;

			entryDateColumn.VisibleIndex = 4;
			enteredByDisplayColumn.VisibleIndex = 5;
			commentColumn.VisibleIndex = 6;

			deletedColumn.VisibleIndex = 7;



			// Every column is added, shown or not, and each one binds to the record property with
			// the same name.
			grdDetails.Columns.Add(pkColumn);
			grdDetails.Columns.Add(pColumn);
			grdDetails.Columns.Add(resultValueColumn);
			grdDetails.Columns.Add(testDateColumn);
			grdDetails.Columns.Add(commentColumn);

			grdDetails.Columns.Add(deletedColumn);
			grdDetails.Columns.Add(enteredByColumn);
			grdDetails.Columns.Add(entryDateColumn);

			grdDetails.Columns.Add(testTypeIDColumn);
			grdDetails.Columns.Add(testTypeIDDescColumn);
			grdDetails.Columns.Add(enteredByDisplayColumn);

			grdDetails.Columns.Add(modifiedByColumn);
			grdDetails.Columns.Add(modifiedDateColumn);

		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	/// <summary>

	/// This is how we manually map our DataTable to the grid

	/// </summary>

	private void BindGrid()
	{
		string methodName = "BindGrid";
		try
		{
			// Clearing DataSource first makes the grid drop its rows and re-read the list. A List
			// raises no change events, so rebinding is how additions and removals reach the grid.
			grdDetails.DataSource = null;

			grdDetails.DataSource = _results;

		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}


	private void RetrieveData()
	{
		string methodName = "RetrieveData";
		try
		{
			// The checkbox is read here on the UI thread, before the task starts, because the
			// lambda runs on a thread-pool thread.
			bool showDeleted = chkShowDeleted.Checked;


			// Each call replaces _results, dropping any unsaved ID 0 record and any local changes.
			// Deleted records come back only when the checkbox is on.
			_results = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.BloodAlcoholTestServiceWrapper.GetBloodAlcoholTestResults(MainSDIForm.Server, MainSDIForm.CurrentPatientID, showDeleted)).Result;



		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	/// <summary>

	/// If there is no patient present, lock the screen.

	/// </summary>

	private void CheckPatientInvalid()
	{
		string methodName = "CheckPatientInvalid";
		try
		{
			// Any ID of zero or below counts as no patient.
			if (MainSDIForm.CurrentPatientID <= 0)
			{
				// This is the bool overload: it disables the grid, every button except Cancel, and
				// all the inputs.
				LockForm(true);
			}
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	/// <summary>

	/// Locks out all non-lookup controls

	/// </summary>

	/// <param name="doLock">Determines whether this control should be locked or not</param>

	private void LockForm(bool doLock)
	{
		string methodName = "LockForm";
		try
		{
			// Passing false enables the same set again, regardless of the mode or the selection.
			grdDetails.Enabled = !doLock;

			btnAdd.Enabled = !doLock;
			btnEdit.Enabled = !doLock;
			btnDelete.Enabled = !doLock;

			dteTestDate.Enabled = !doLock;
			txtComment.Enabled = !doLock;
			nTxtResult.Enabled = !doLock;
			cboTestType.Enabled = !doLock;


			btnSave.Enabled = !doLock;




		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}



	#endregion Private Methods

	private void btnSave_Click(object sender, EventArgs e)
	{
		string methodName = "btnSave_Click";
		try
		{
			SaveData();

		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	private void SaveData(bool delete = false)
	{
		string methodName = "SaveData";
		try
		{
			// Deletes skip the required-field check; adds and edits stop here if a required field
			// is empty.
			if (ValidateDetails(delete) == true)
			{
				// The record is found by the current row's ID. The unsaved record from AddNewRow
				// has ID 0, so Single finds it only while exactly one such record exists.
				int id = Convert.ToInt32(grdDetails.CurrentRow.Cells["ID"].Value);

				// We need to remove the old value and insert a new one with our changes

				Tortara.Framework.WebAPI.Shared.DrugScreen.BloodAlcoholHistory.BloodAlcoholTestResult current = this._results.Where(r => r.ID == id).Single();

				// The record is changed in place inside _results, so the grid's bound list already
				// holds the new values.
				this.MapFieldsForSave(delete, current);

				// The service returns an ID, but only an add uses it to replace the placeholder 0.
				// For example, a new record saved with returned ID 57 then carries 57 in the list.
				int newID = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.BloodAlcoholTestServiceWrapper.SaveBloodAlcoholTestResults(MainSDIForm.Server, current)).Result;


				if (this._currentMode == Tortara.Framework.Remote.Shared.Enumerators.FormModes.Add)
				{
					current.ID = newID;
				}

				if (delete) // Remove, in delete mode
				{
					// The record is dropped from the list, and InitForm reloads from the service,
					// so it comes back only when Include Deleted is checked.
					current.Deleted = true;
					this._results.Remove(current);
					// Delete is only enabled in InitialNoData mode, so the SetFormState inside
					// InitForm and the one below set the same state.
					InitForm();
				}

				// A successful save ends Add or Edit, restoring the browsing layout and releasing
				// the patient lock.
				_currentMode = Tortara.Framework.Remote.Shared.Enumerators.FormModes.InitialNoData;

				SetFormState();

			}
			else
			{
				System.Windows.Forms.MessageBox.Show("One or more Required Fields are missing. Please provide values for these fields and try again.", "Required Fields");
				// The mode is left unchanged, so the user can fill in the marked fields and save
				// again.
				lblRequired.Visible = true;

			}
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	private void MapFieldsForSave(bool delete, Tortara.Framework.WebAPI.Shared.DrugScreen.BloodAlcoholHistory.BloodAlcoholTestResult current)
	{
		string methodName = "MapFieldsForSave";
		try
		{

			// Fields come from the detail controls. For a delete they still show the selected row,
			// because FillControlsFromCurrentRow put it there.
			current.Comment = txtComment.Text;
			// Deleted is cleared first, so any save that is not a delete writes the record as not
			// deleted, including an edit of a record shown through Include Deleted.
			current.Deleted = false;

			// The EnteredBy fields and EntryDate are written only when adding, so an edit keeps
			// the original author and entry date. ModifiedBy is written on every save.
			if (this._currentMode == Tortara.Framework.Remote.Shared.Enumerators.FormModes.Add)
			{
				// Audit fields

				current.EnteredBy = MainSDIForm.appObject.UserID;
				current.EnteredByDisplay = MainSDIForm.appObject.UserDisplayID;
				current.EntryDate = DateTime.Now;
			}
			else if (delete)
			{
				// A delete never reaches this branch in Add mode, because Delete is disabled while
				// adding.
				current.Deleted = true;
			}

			current.ModifiedBy = MainSDIForm.appObject.UserID;

			// ModifiedDate is set on every save, deletes included.
			current.ModifiedDate = DateTime.Now;
			current.PatientID = PatientID;
			// The result text is parsed with Convert.ToDecimal; for example, "0.085" gives 0.085.
			// The box limits input to 0 through 0.999 with three decimals.
			current.ResultValue = Convert.ToDecimal(nTxtResult.Text);

			current.TestDate = Convert.ToDateTime(dteTestDate.BindableValue);

			current.TestTypeID = Convert.ToInt32(cboTestType.SelectedValue);

			// The description shown in the grid's Test Type column comes from the cached types
			// list. Single throws unless exactly one type has the chosen ID.
			current.TestTypeIDDesc = types.Where(t => t.ID == current.TestTypeID).Single().Description;

		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	private bool ValidateDetails(bool deleteMode)
	{
		string methodName = "ValidateDetails";
		try
		{
			if (!deleteMode)
			{
				// Required-field marks from a previous attempt are cleared before checking again.
				lblRequired.Visible = false;
				Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(grpDetails, Color.Empty);

				// ResetLabel's result is negated, so its returning true means a required field in
				// grpDetails failed, and this method then returns false.
				return !Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(grpDetails, Color.Firebrick);
			}
			else
			{
				return true;
			}
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	private void chkShowDeleted_CheckedChanged(object sender, EventArgs e)
	{
		string methodName = "chkShowDeleted_CheckedChanged";
		try
		{
			// Toggling the filter reloads everything through InitForm, so the service is queried
			// again with the new flag. Errors are shown here instead of rethrown.
			InitForm();
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{




			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			Tortara.Framework.Common.Error.Show(tortaraException);


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException));


		}
		catch (Exception exception)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception));


		}
	}

	private void lblResult_Click(object sender, EventArgs e)
	{

	}

	private void btnAdd_Click(object sender, EventArgs e)
	{
		string methodName = "btnAdd_Click";
		try
		{

			this._currentMode = Tortara.Framework.Remote.Shared.Enumerators.FormModes.Add;
			// SetFormState runs before the row is added, so the grid is already disabled and the
			// patient locked.
			SetFormState();

			AddNewRow();

			this.nTxtResult.Focus();

			// Filling the controls for the new row fires their change events while in Add mode,
			// which marks the form dirty. This reset lets Cancel skip the confirmation when
			// nothing was typed.
			this._isDirty = false;

			// Selecting the new row can raise CurrentRowChanged, whose handler enables Edit
			// unconditionally, so it is turned off again here.
			btnEdit.Enabled = false;
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{




			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			Tortara.Framework.Common.Error.Show(tortaraException);


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException));


		}
		catch (Exception exception)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception));


		}
	}

	/// <summary>
	/// We create a new in memory row directly in the DTO (which, of course, is bound to the grid) so that we
	/// don't have to worry about programmatically mapping this new row
	/// </summary>
	private void AddNewRow()
	{
		string methodName = "AddNewRow";
		try
		{
			// Stops row-change events from refilling the controls while the list is rebound and
			// the selection moves.
			this._ignoreRowChanged = true;


			grdDetails.BeginInit();

			// ID 0 marks the record as unsaved, and SaveData and RemoveNewRowOnCancel both find it
			// by that ID. TestTypeID 1 matches the combo default set in LoadListAndCombos.
			this._results.Add(new Tortara.Framework.WebAPI.Shared.DrugScreen.BloodAlcoholHistory.BloodAlcoholTestResult()
			{
				ID = 0,
				TestDate = DateTime.Now,
				TestTypeID = 1
			});

			this.BindGrid();

			grdDetails.EndInit();

			grdDetails.SelectedRows.Clear();

			// The appended record is expected as the last data row; for example, with 4 saved
			// results the new one is DataRows[4].
			grdDetails.SelectedRows.Add(grdDetails.DataRows[grdDetails.DataRows.Count - 1]);

			// Making it current matters because SaveData reads the record ID from CurrentRow.
			grdDetails.CurrentRow = grdDetails.SelectedRows[0];

			grdDetails.Invalidate();

			// Called directly because the row-change event was suppressed; it puts the new
			// record's date and type into the controls.
			this.FillControlsFromCurrentRow();


			this._ignoreRowChanged = false;

		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	private void btnEdit_Click(object sender, EventArgs e)
	{
		string methodName = "btnEdit_Click";
		try
		{
			// Entering Edit changes no data: the controls already show the current row, and the
			// grid and Delete stay locked until Save or Cancel.
			this._currentMode = Tortara.Framework.Remote.Shared.Enumerators.FormModes.Edit;
			SetFormState();
			this.nTxtResult.Focus();
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{




			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			Tortara.Framework.Common.Error.Show(tortaraException);


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException));


		}
		catch (Exception exception)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception));


		}
	}

	private void btnDelete_Click(object sender, EventArgs e)
	{
		string methodName = "btnDelete_Click";
		try
		{
			// Only an explicit Yes deletes; No leaves the record untouched.
			if (MessageBox.Show("Are you sure you want to delete this record?", "Delete?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
			{
				DeleteCurrentRow();
			}
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{




			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			Tortara.Framework.Common.Error.Show(tortaraException);


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException));


		}
		catch (Exception exception)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception));


		}
	}

	/// <summary>
	/// To delete the current row, we need to update it with Deleted = 1
	/// </summary>
	private void DeleteCurrentRow()
	{
		string methodName = "DeleteCurrentRow";
		try
		{
			// A delete is a save with Deleted set, and SaveData reloads the whole form on this
			// path.
			this.SaveData(true);
			// The buttons are re-evaluated against whatever selection the reload left.
			this.ToggleDeleteButton();
			this.ToggleEditButton();


		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		string methodName = "btnCancel_Click";
		try
		{
			// Defaulting to Yes means an unchanged add or edit is cancelled without a prompt.
			DialogResult result = System.Windows.Forms.DialogResult.Yes;

			switch (this._currentMode)
			{

				case Tortara.Framework.Remote.Shared.Enumerators.FormModes.InitialNoData:

					// With a Tag, its text is passed to Close(string); without one, the hosting
					// parent form is closed.
					if (this.Tag == null)
					{
						// If this screen was invoked from another (such as tabbed menu) then
						// don't close the parent tab, instead just return control back to parent

						ParentForm.Close();
					}
					else
					{
						Close(this.Tag.ToString());
					}
					break;
				case Tortara.Framework.Remote.Shared.Enumerators.FormModes.Add:
					if (this._isDirty)
					{
						result = MessageBox.Show("Are you sure you want to cancel these changes?", "Cancel?", System.Windows.Forms.MessageBoxButtons.YesNo);
					}
					if (result == System.Windows.Forms.DialogResult.Yes)
					{
						// We want to remove the items that they are currently adding, since it isn't in the database.
						this.RemoveNewRowOnCancel();

						this._currentMode = Tortara.Framework.Remote.Shared.Enumerators.FormModes.InitialNoData;
						SetFormState();

					}
					break;
				case Tortara.Framework.Remote.Shared.Enumerators.FormModes.Edit:
					if (this._isDirty)
					{
						result = MessageBox.Show("Are you sure you want to cancel these changes?", "Cancel?", System.Windows.Forms.MessageBoxButtons.YesNo);
					}
					if (result == System.Windows.Forms.DialogResult.Yes)
					{
						// If we're editing, we want to go back to Initial, no data mode
						// and refill the grid with the current row as it was
						this._currentMode = Tortara.Framework.Remote.Shared.Enumerators.FormModes.InitialNoData;
						SetFormState();

						// Typed values were never written to the record, so refilling from the
						// current row restores what was last saved.
						this.FillControlsFromCurrentRow();
					}
					break;
			}
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{




			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			Tortara.Framework.Common.Error.Show(tortaraException);


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException));


		}
		catch (Exception exception)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception));


		}
	}

	/// <summary>
	/// Removes the row that was in the process of being added but is being cancelled now
	/// </summary>
	private void RemoveNewRowOnCancel()
	{
		string methodName = "RemoveNewRowOnCancel";
		try
		{
			this._ignoreRowChanged = true;

			grdDetails.BeginInit();

			// Single throws unless exactly one unsaved ID 0 record is in the list.
			this._results.Remove(this._results.Where(r => r.ID == 0).Single());

			this.BindGrid();

			grdDetails.EndInit();

			// Refills from whichever row the grid has selected after rebinding.
			this.FillControlsFromCurrentRow();

			this._ignoreRowChanged = false;

		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	private void grdDetails_CurrentRowChanged(object sender, EventArgs e)
	{
		string methodName = "grdDetails_CurrentRowChanged";
		try
		{
			if (!this._ignoreRowChanged)
			{
				this.FillControlsFromCurrentRow();
			}
			// Edit is re-enabled on every row change, even while refills are suppressed, which is
			// why btnAdd_Click turns it off afterwards.
			btnEdit.Enabled = true;
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{




			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			Tortara.Framework.Common.Error.Show(tortaraException);


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException));


		}
		catch (Exception exception)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception));


		}
	}

	/// <summary>
	/// Sets controls to current grid row values
	/// </summary>
	private void FillControlsFromCurrentRow()
	{
		string methodName = "FillControlsFromCurrentRow";
		try
		{
			// With no selected row the controls are left as they are; RefreshScreen clears them
			// first for that reason.
			if (grdDetails.SelectedRows.Count > 0)
			{
				// Setting each control raises its change event, and SetDirty ignores those outside
				// Add and Edit.
				this.dteTestDate.BindableValue = Convert.ToDateTime(grdDetails.CurrentRow.Cells["TestDate"].Value);
				this.txtComment.Text = Convert.ToString(grdDetails.CurrentRow.Cells["Comment"].Value);

				// Setting SelectedValue picks the combo item whose ID matches the row's
				// TestTypeID.
				this.cboTestType.SelectedValue = Convert.ToInt32(grdDetails.CurrentRow.Cells["TestTypeID"].Value);

				this.nTxtResult.Text = Convert.ToString(grdDetails.CurrentRow.Cells["ResultValue"].Value);
			}

		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	/// <summary>
	/// Unlock the patient (ok for searching)
	/// </summary>
	private void UnlockForm()
	{
		string methodName = "UnlockForm";
		try
		{
			if (IsLocked) // Only unlock if it is in fact locked  
			{


				// The unlock name is the active document's caption up to its first '-'. For
				// example, "Results - 12" gives "Results "; with no '-' the whole caption is used.
				UnlockDocEventArgs unlockArguments = new UnlockDocEventArgs(MainSDIForm.dwManager.ActiveDocument.Text.Split('-')[0]);

				// Patient search tools disabled by the parameterless LockForm are enabled again.
				MainSDIForm.toolPatientSearch.Enabled = true;

				MainSDIForm.toolRefreshList.Enabled = true;

				MainSDIForm.toolSearchBy.Enabled = true;

				// Inside a popup dialog the tools are re-enabled, but no unlock event is raised.
				if (ParentForm.GetType() != typeof(Tortara.Framework.Forms.PopupDialog))
				{
					// Call the event on my host's behalf

					MainSDIForm.OnUnlockDoc(this, unlockArguments);
				}
			}
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	private void LockForm()
	{
		string methodName = "LockForm";
		try
		{
			// Build the lock arguments


			LockDocEventArgs lockArguments = null;


			// Uses the current patient's display name up to its first '-', together with the
			// patient ID.
			lockArguments = new LockDocEventArgs(MainSDIForm.CurrentPatientDisplayName.Split('-')[0], MainSDIForm.CurrentPatientID);


			// Patient search is blocked while a record is being added or edited.
			MainSDIForm.toolPatientSearch.Enabled = false;

			MainSDIForm.toolRefreshList.Enabled = false;

			MainSDIForm.toolSearchBy.Enabled = false;

			// Inside a popup dialog no lock event is raised, but the tools are still disabled.
			if (ParentForm.GetType() != typeof(Tortara.Framework.Forms.PopupDialog))
			{
				// Call the event on my host's behalf

				MainSDIForm.OnSystemLockDoc(btnEdit, lockArguments);
			}
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	private void cboTestType_SelectedIndexChanged(object sender, EventArgs e)
	{
		string methodName = "cboTestType_SelectedIndexChanged";
		try
		{
			// Changing the type marks the form dirty only in Add or Edit mode.
			this.SetDirty();
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{




			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			Tortara.Framework.Common.Error.Show(tortaraException);


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException));


		}
		catch (Exception exception)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception));


		}
	}

	private void SetDirty()
	{
		string methodName = "SetDirty";
		try
		{
			// Outside Add and Edit, changes made by FillControlsFromCurrentRow and ClearDetails
			// leave the flag alone.
			if (this._currentMode == Tortara.Framework.Remote.Shared.Enumerators.FormModes.Add || this._currentMode == Tortara.Framework.Remote.Shared.Enumerators.FormModes.Edit)
			{
				this._isDirty = true;
			}
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{



			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			throw tortaraException;


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException);


		}
		catch (Exception exception)
		{


			throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);


		}
	}

	private void dteTestDate_Click(object sender, EventArgs e)
	{

	}

	/// <summary>
	/// Starts true so row-change events raised while InitForm first binds the grid don't refill the
	/// controls; InitForm sets it false after filling them once.
	/// </summary>
	private bool _ignoreRowChanged = true;
	/// <summary>
	/// Test types from the service, cached by LoadListAndCombos for the description lookup in
	/// MapFieldsForSave.
	/// </summary>
	private List<Tortara.Framework.WebAPI.Shared.DrugScreen.BloodAlcoholHistory.BloodAlcoholTestType> types;
	/// <summary>
	/// Set once a detail control changes during Add or Edit; btnCancel_Click asks for confirmation
	/// only when it is set.
	/// </summary>
	private bool _isDirty;

	private void nTxtResult_TextChanged(object sender, EventArgs e)
	{
		string methodName = "nTxtResult_TextChanged";
		try
		{
			// Typing a result counts as a change only while adding or editing.
			SetDirty();
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{




			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			Tortara.Framework.Common.Error.Show(tortaraException);


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException));


		}
		catch (Exception exception)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception));


		}
	}

	private void txtComment_TextChanged(object sender, EventArgs e)
	{
		string methodName = "txtComment_TextChanged";
		try
		{
			// Editing the comment follows the same dirty rule as the other inputs.
			SetDirty();
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{




			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			Tortara.Framework.Common.Error.Show(tortaraException);


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException));


		}
		catch (Exception exception)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception));


		}
	}

	private void dteTestDate_ValueChanged(object sender, EventArgs e)
	{
		string methodName = "dteTestDate_Click";
		try
		{
			// A new test date marks the form dirty under the same rule.
			SetDirty();
		}
		catch (Tortara.Framework.ExceptionManagement.TortaraException tortaraException)
		{




			tortaraException.CallStack.Push(CLASS_NAME, methodName);


			Tortara.Framework.Common.Error.Show(tortaraException);


		}
		catch (Microsoft.Data.SqlClient.SqlException sqlException)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, sqlException));


		}
		catch (Exception exception)
		{


			Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception));


		}
	}
}

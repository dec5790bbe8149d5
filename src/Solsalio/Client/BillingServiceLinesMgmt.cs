/*
 * Lists one claim's service lines in a read-only grid and shows the current line in a detail panel
 * below it. The user can edit that line, delete it, or delete every line that has no remittance
 * activity, all through the billing service wrapper. Display receives the parent claims screen,
 * the claim id, the submitted flag and the lines, then runs InitForm, InitGrid, BindGrid,
 * SetButtonState, FillDataLabels and SetDetailsFromRow, and RefreshScreen and ClearServiceLines
 * repeat that order. A BindingSource over the list joins grid and details: CurrentChanged copies
 * the current line into the controls, and Save copies the controls back before sending it.
 * _currentMode switches buttons and panel between View and Edit/New, and every save, delete,
 * cancel or close reports back to ParentControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Xceed.Grid;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.Remote.Shared.Enumerators;
using static Solsalio.Common.MethEnumerators;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
	public class BillingServiceLinesMgmt : MethCenteredSDIChildDoc, ISolsalioForm
	{

		#region private vars

		/// <summary>
		/// Pushed with each method name onto a TortaraException call stack as errors pass upward.
		/// CancelClosePrompt writes its own literal instead.
		/// </summary>
		private const string CLASS_NAME = "BillingServiceLines";
		/// <summary>
		/// Set by Display from the first argument. Save, delete, cancel and close all call back
		/// into it, so it must be set before any button can be used.
		/// </summary>
		public BillingClaimsMgmt ParentControl;
		private NGroupBox gbServiceLineItemDetail;
		protected NNicePanel pnlDetails;
		private NButton btnClose;
		private NGroupBox gbServiceLineItems;
		private NLabel lblTotalUnitsVal;
		private NLabel lblTotalDollarsVal;
		private NButton btnSave;
		private NButton btnEdit;
		private NLabel lblTotalDollars;
		private NButton btnDeleteAll;
		private NLabel lblTotalUnits;
		private NButton btnDeleteItem;
		private NGrid grdMain;
		private System.ComponentModel.IContainer components;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private NJanusCalendar dteEndDate;
		private NLabel lblServiceEndDate;
		private NJanusCalendar dteStartDate;
		private NLabel lblServiceStartDate;
		private NSimpleTextBox txtModifier;
		private NLabel lblModifier;
		private NLabel lblUnits;
		private NSimpleTextBox txtProcedureCode;
		private NLabel lblProcedureCode;
		private NLabel lblDiagnosisCode1;
		private NLabel lblAmount;
		private NLabel lblServiceName;
		private NStandardCombo cboRenderingProvider;
		private NLabel lblRenderingProvider;
		protected System.Data.DataRowView currentRowView;
		/// <summary>
		/// Set by BindGrid to the first data row after each bind. It stays unchanged when the list
		/// is empty.
		/// </summary>
		private Xceed.Grid.DataRow currentRow;
		private Xceed.Grid.GroupByRow groupByRow1;
		private NGroupBox gbClaimInformation;
		private NLabel lblPatientIdTop;
		private NLabel lblClaimId;
		private NLabel lblPayer;
		private NNumericTextBox ntxtAmount;
		private NLabel lblClaimIdVal;
		private NLabel lblPayerVal;
		private NLabel lblPatientIdTopVal;
		private NLabel lblServiceNameVal;
		private NStandardCombo cboDiagCode2;
		private NLabel lblDiagnosisCode2;
		private NStandardCombo cboDiagCode1;
		private NStandardCombo cboDiagCode3;
		private NLabel lblDiagnosisCode3;
		private NStandardCombo cboDiagCode4;
		private NLabel lblDiagnosisCode4;
		/// <summary>
		/// Read by SetButtonState, SetFormState, btnClose_Click and CancelClosePrompt. In this
		/// class EditRow switches it to Edit, and Save, Cancel and Close return it to View.
		/// </summary>
		private FormModes _currentMode;
		/// <summary>
		/// Taken from the application object in Display. LoadDxCombos reads it, so IcdVersion must
		/// not change to a non-empty value before Display has set this field.
		/// </summary>
		private CodeTable _codeTables;
		/// <summary>
		/// Set to true the first time the user is asked about unsaved changes. Once true, the host
		/// form's FormClosing handler follows IsFormClosing instead of asking again.
		/// </summary>
		private bool PromptedForClose { get; set; }
		/// <summary>
		/// Holds the user's answer to the close prompt, or true when the prompt was skipped because
		/// the form was in View mode.
		/// </summary>
		private bool IsFormClosing { get; set; }
		/// <summary>
		/// Passed to the host form in Close. It stays Cancel unless a save or delete succeeded
		/// during this session.
		/// </summary>
		private DialogResult _dialogResult;
		private IBillingClaims _billingServiceLineMgr;
		/// <summary>
		/// Replaced on every BindGrid. Its Current is the line the details show, the line
		/// SetRowFromDetails writes into, and the line that save and single delete act on.
		/// </summary>
		private BindingSource _bindingSource;
		private ServiceLine _serviceLine;
		/// <summary>
		/// Arrives from Display and is replaced by RefreshScreen with the service's copy. Its count
		/// decides whether the details are filled or blanked and whether Edit, Save and the deletes
		/// are enabled.
		/// </summary>
		private List<ServiceLine> _serviceLines;
		/// <summary>
		/// The claim whose lines are reloaded, deleted as a whole, and refreshed in the parent.
		/// </summary>
		private int _claimId;
		/// <summary>
		/// Only adds an extra warning before Edit. It never blocks saving or deleting by itself.
		/// </summary>
		private bool _claimSubmitted;
		/// <summary>
		/// Copied from the current line each time SetDetailsFromRow fills the details. The
		/// empty-list branch leaves it at its last value.
		/// </summary>
		private bool _serviceLineHasPymtAdjTransActivity;
		private NLabel lblChargedUnits;
		private NNumericTextBox ntxtClaimedUnits;
		private ClaimParamsDTO _claimParamsDTO;
		private ComboBox.ObjectCollection _boundRenderingProviders;
		private List<int> _boundRenderingProviderJournalIds;
		/// <summary>
		/// Changing this property alone does not refresh the buttons or the panel. Callers inside
		/// the class follow a mode change with SetButtonState and SetFormState.
		/// </summary>
		public FormModes CurrentMode { get { return _currentMode; } set { _currentMode = value; } }
		/// <summary>
		/// The ICD version of the line shown in the details. It decides which code table the
		/// diagnosis combos hold and which value means "none".
		/// </summary>
		private string IcdVersion
		{
			get { return _icdVersion; }
			set
			{
				string oldValue = _icdVersion;
				_icdVersion = value;
				// Reloads the diagnosis combos only when the version actually changes to a
				// non-empty value. Setting it to empty keeps whatever items the combos already
				// hold, so a line with no version shows the last loaded table.
				if (oldValue != _icdVersion && _icdVersion != string.Empty)
				{
					LoadDxCombos();
				}
			}
		}
		/// <summary>
		/// Starts empty, so the diagnosis combos hold no items until a line with a version is first
		/// shown.
		/// </summary>
		private string _icdVersion = string.Empty;

		#endregion

		#region constructor and initialization

		/// <summary>
		/// Only builds the controls. Data, the parent and the claim come in later through Display.
		/// </summary>
		public BillingServiceLinesMgmt() : base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Designer layout. Only the five buttons get click handlers here; the diagnosis combos are
		/// hooked up later by SetFormState. The date pickers and the charged amount start disabled,
		/// and the grid columns are replaced at run time by InitGrid.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
			PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
			PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingServiceLinesMgmt));
			this.gbServiceLineItemDetail = new Tortara.Framework.Controls.NGroupBox();
			this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
			this.lblChargedUnits = new Tortara.Framework.Controls.NLabel();
			this.ntxtClaimedUnits = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblClaimedAmount = new Tortara.Framework.Controls.NLabel();
			this.lblClaimedUnits = new Tortara.Framework.Controls.NLabel();
			this.ntxtClaimedAmount = new Tortara.Framework.Controls.NNumericTextBox();
			this.cboDiagCode4 = new Tortara.Framework.Controls.NStandardCombo();
			this.lblRenderingProvider = new Tortara.Framework.Controls.NLabel();
			this.lblDiagnosisCode4 = new Tortara.Framework.Controls.NLabel();
			this.cboDiagCode3 = new Tortara.Framework.Controls.NStandardCombo();
			this.lblDiagnosisCode3 = new Tortara.Framework.Controls.NLabel();
			this.cboDiagCode2 = new Tortara.Framework.Controls.NStandardCombo();
			this.lblDiagnosisCode2 = new Tortara.Framework.Controls.NLabel();
			this.cboDiagCode1 = new Tortara.Framework.Controls.NStandardCombo();
			this.lblServiceNameVal = new Tortara.Framework.Controls.NLabel();
			this.ntxtAmount = new Tortara.Framework.Controls.NNumericTextBox();
			this.cboRenderingProvider = new Tortara.Framework.Controls.NStandardCombo();
			this.lblServiceName = new Tortara.Framework.Controls.NLabel();
			this.lblAmount = new Tortara.Framework.Controls.NLabel();
			this.txtModifier = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblModifier = new Tortara.Framework.Controls.NLabel();
			this.lblUnits = new Tortara.Framework.Controls.NLabel();
			this.txtProcedureCode = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblProcedureCode = new Tortara.Framework.Controls.NLabel();
			this.lblDiagnosisCode1 = new Tortara.Framework.Controls.NLabel();
			this.dteEndDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblServiceEndDate = new Tortara.Framework.Controls.NLabel();
			this.dteStartDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblServiceStartDate = new Tortara.Framework.Controls.NLabel();
			this.btnClose = new Tortara.Framework.Controls.NButton();
			this.gbServiceLineItems = new Tortara.Framework.Controls.NGroupBox();
			this.lblTotalUnitsVal = new Tortara.Framework.Controls.NLabel();
			this.lblTotalDollarsVal = new Tortara.Framework.Controls.NLabel();
			this.btnEdit = new Tortara.Framework.Controls.NButton();
			this.lblTotalDollars = new Tortara.Framework.Controls.NLabel();
			this.btnDeleteAll = new Tortara.Framework.Controls.NButton();
			this.lblTotalUnits = new Tortara.Framework.Controls.NLabel();
			this.btnDeleteItem = new Tortara.Framework.Controls.NButton();
			this.grdMain = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.btnSave = new Tortara.Framework.Controls.NButton();
			this.gbClaimInformation = new Tortara.Framework.Controls.NGroupBox();
			this.lblPayerVal = new Tortara.Framework.Controls.NLabel();
			this.lblPatientIdTopVal = new Tortara.Framework.Controls.NLabel();
			this.lblClaimIdVal = new Tortara.Framework.Controls.NLabel();
			this.lblPayer = new Tortara.Framework.Controls.NLabel();
			this.lblPatientIdTop = new Tortara.Framework.Controls.NLabel();
			this.lblClaimId = new Tortara.Framework.Controls.NLabel();
			this.pnlMain.SuspendLayout();
			this.gbServiceLineItemDetail.SuspendLayout();
			this.pnlDetails.SuspendLayout();
			this.gbServiceLineItems.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.gbClaimInformation.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.btnSave);
			this.pnlMain.Controls.Add(this.gbServiceLineItemDetail);
			this.pnlMain.Controls.Add(this.btnClose);
			this.pnlMain.Controls.Add(this.gbServiceLineItems);
			this.pnlMain.Controls.Add(this.gbClaimInformation);
			// 
			// gbServiceLineItemDetail
			// 
			this.gbServiceLineItemDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gbServiceLineItemDetail.AssociatedLabel = null;
			this.gbServiceLineItemDetail.CanGrowHorizontally = false;
			this.gbServiceLineItemDetail.CanGrowVertically = false;
			this.gbServiceLineItemDetail.Controls.Add(this.pnlDetails);
			this.gbServiceLineItemDetail.FixedHeight = 0D;
			this.gbServiceLineItemDetail.FixedWidth = 0D;
			this.gbServiceLineItemDetail.HeightFactor = 1D;
			this.gbServiceLineItemDetail.Location = new System.Drawing.Point(4, 282);
			this.gbServiceLineItemDetail.Name = "gbServiceLineItemDetail";
			this.gbServiceLineItemDetail.Required = false;
			this.gbServiceLineItemDetail.Size = new System.Drawing.Size(778, 163);
			this.gbServiceLineItemDetail.TabIndex = 20;
			this.gbServiceLineItemDetail.TabStop = false;
			this.gbServiceLineItemDetail.Text = "Service Line Item Detail";
			this.gbServiceLineItemDetail.WidthFactor = 1D;
			// 
			// pnlDetails
			// 
			this.pnlDetails.AssociatedLabel = null;
			this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetails.CanGrowHorizontally = false;
			this.pnlDetails.CanGrowVertically = false;
			containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
			containerImage1.ClipArt = default(PureComponents.NicePanel.ImageClipArt);
			containerImage1.Image = null;
			containerImage1.Size = default(PureComponents.NicePanel.ContainerImageSize);
			containerImage1.Transparency = 50;
			this.pnlDetails.ContainerImage = containerImage1;
			this.pnlDetails.Controls.Add(this.lblChargedUnits);
			this.pnlDetails.Controls.Add(this.ntxtClaimedUnits);
			this.pnlDetails.Controls.Add(this.lblClaimedAmount);
			this.pnlDetails.Controls.Add(this.lblClaimedUnits);
			this.pnlDetails.Controls.Add(this.ntxtClaimedAmount);
			this.pnlDetails.Controls.Add(this.cboDiagCode4);
			this.pnlDetails.Controls.Add(this.lblDiagnosisCode4);
			this.pnlDetails.Controls.Add(this.cboDiagCode3);
			this.pnlDetails.Controls.Add(this.lblDiagnosisCode3);
			this.pnlDetails.Controls.Add(this.cboDiagCode2);
			this.pnlDetails.Controls.Add(this.lblDiagnosisCode2);
			this.pnlDetails.Controls.Add(this.cboDiagCode1);
			this.pnlDetails.Controls.Add(this.lblServiceNameVal);
			this.pnlDetails.Controls.Add(this.ntxtAmount);
			this.pnlDetails.Controls.Add(this.cboRenderingProvider);
			this.pnlDetails.Controls.Add(this.lblRenderingProvider);
			this.pnlDetails.Controls.Add(this.lblServiceName);
			this.pnlDetails.Controls.Add(this.lblAmount);
			this.pnlDetails.Controls.Add(this.txtModifier);
			this.pnlDetails.Controls.Add(this.lblModifier);
			this.pnlDetails.Controls.Add(this.lblUnits);
			this.pnlDetails.Controls.Add(this.txtProcedureCode);
			this.pnlDetails.Controls.Add(this.lblProcedureCode);
			this.pnlDetails.Controls.Add(this.lblDiagnosisCode1);
			this.pnlDetails.Controls.Add(this.dteEndDate);
			this.pnlDetails.Controls.Add(this.lblServiceEndDate);
			this.pnlDetails.Controls.Add(this.dteStartDate);
			this.pnlDetails.Controls.Add(this.lblServiceStartDate);
			this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlDetails.FixedHeight = 0D;
			this.pnlDetails.FixedWidth = 0D;
			headerImage1.ClipArt = default(PureComponents.NicePanel.ImageClipArt);
			headerImage1.Image = null;
			this.pnlDetails.FooterImage = headerImage1;
			this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
			this.pnlDetails.FooterVisible = false;
			this.pnlDetails.ForeColor = System.Drawing.Color.Black;
			headerImage2.Image = null;
			this.pnlDetails.HeaderImage = headerImage2;
			this.pnlDetails.HeaderText = "NPanelBase";
			this.pnlDetails.HeaderVisible = false;
			this.pnlDetails.HeightFactor = 1D;
			this.pnlDetails.IsExpanded = true;
			this.pnlDetails.Location = new System.Drawing.Point(3, 19);
			this.pnlDetails.Name = "pnlDetails";
			this.pnlDetails.OriginalFooterVisible = false;
			this.pnlDetails.OriginalHeight = 0;
			this.pnlDetails.Required = false;
			this.pnlDetails.Size = new System.Drawing.Size(772, 141);
			this.pnlDetails.Style.ContainerStyle.BackColor = Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
			this.pnlDetails.Style.ContainerStyle.BaseColor = System.Drawing.Color.Transparent;
			this.pnlDetails.Style.ContainerStyle.BorderColor = Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
			this.pnlDetails.Style.ContainerStyle.BorderStyle = PureComponents.NicePanel.BorderStyle.ClassicShaded;
			this.pnlDetails.Style.ContainerStyle.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
			this.pnlDetails.Style.ContainerStyle.FadeColor = Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
			this.pnlDetails.Style.ContainerStyle.FillStyle = PureComponents.NicePanel.FillStyle.Horizontal;
			this.pnlDetails.Style.ContainerStyle.FlashItemBackColor = System.Drawing.Color.Red;
			this.pnlDetails.Style.ContainerStyle.FocusItemBackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.pnlDetails.Style.ContainerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pnlDetails.Style.ContainerStyle.ForeColor = System.Drawing.Color.Black;
			this.pnlDetails.Style.ContainerStyle.Shape = PureComponents.NicePanel.Shape.Roundness;
			this.pnlDetails.Style.FooterStyle.BackColor = Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
			this.pnlDetails.Style.FooterStyle.ButtonColor = Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
			this.pnlDetails.Style.FooterStyle.FadeColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
			this.pnlDetails.Style.FooterStyle.FillStyle = PureComponents.NicePanel.FillStyle.Vertical;
			this.pnlDetails.Style.FooterStyle.FlashBackColor = Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			this.pnlDetails.Style.FooterStyle.FlashFadeColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			this.pnlDetails.Style.FooterStyle.FlashForeColor = System.Drawing.Color.White;
			this.pnlDetails.Style.FooterStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.pnlDetails.Style.FooterStyle.ForeColor = Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
			this.pnlDetails.Style.FooterStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
			this.pnlDetails.Style.HeaderStyle.BackColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
			this.pnlDetails.Style.HeaderStyle.ButtonColor = Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
			this.pnlDetails.Style.HeaderStyle.FadeColor = Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
			this.pnlDetails.Style.HeaderStyle.FillStyle = PureComponents.NicePanel.FillStyle.Horizontal;
			this.pnlDetails.Style.HeaderStyle.FlashBackColor = Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			this.pnlDetails.Style.HeaderStyle.FlashFadeColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			this.pnlDetails.Style.HeaderStyle.FlashForeColor = System.Drawing.Color.White;
			this.pnlDetails.Style.HeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.pnlDetails.Style.HeaderStyle.ForeColor = Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
			this.pnlDetails.Style.HeaderStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
			this.pnlDetails.TabIndex = 8;
			this.pnlDetails.Text = "nNicePanel1";
			this.pnlDetails.WidthFactor = 1D;
			// 
			// lblChargedUnits
			// 
			this.lblChargedUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblChargedUnits.AssociatedLabel = null;
			this.lblChargedUnits.AutoSize = true;
			this.lblChargedUnits.IsDataLabel = false;
			this.lblChargedUnits.Location = new System.Drawing.Point(84, 37);
			this.lblChargedUnits.Name = "lblChargedUnits";
			this.lblChargedUnits.Required = false;
			this.lblChargedUnits.Size = new System.Drawing.Size(13, 13);
			this.lblChargedUnits.TabIndex = 39;
			this.lblChargedUnits.Text = "0";
			// 
			// ntxtClaimedUnits
			// 
			this.ntxtClaimedUnits.AllowNegative = false;
			this.ntxtClaimedUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.ntxtClaimedUnits.AssociatedLabel = null;
			this.ntxtClaimedUnits.ForceDecimals = false;
			this.ntxtClaimedUnits.HiddenText = "";
			this.ntxtClaimedUnits.IsDirty = false;
			this.ntxtClaimedUnits.Location = new System.Drawing.Point(84, 60);
			this.ntxtClaimedUnits.MaxValue = 2147483647D;
			this.ntxtClaimedUnits.MinValue = 0D;
			this.ntxtClaimedUnits.Name = "ntxtClaimedUnits";
			this.ntxtClaimedUnits.NumberOfDecimalDigits = 3;
			this.ntxtClaimedUnits.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Standard;
			this.ntxtClaimedUnits.Required = false;
			this.ntxtClaimedUnits.ShowCutCopyPasteContextMenu = false;
			this.ntxtClaimedUnits.Size = new System.Drawing.Size(52, 19);
			this.ntxtClaimedUnits.TabIndex = 38;
			this.ntxtClaimedUnits.UnderlineYOffset = 0;
			// 
			// lblClaimedAmount
			// 
			this.lblClaimedAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblClaimedAmount.AssociatedLabel = null;
			this.lblClaimedAmount.AutoSize = true;
			this.lblClaimedAmount.IsDataLabel = false;
			this.lblClaimedAmount.Location = new System.Drawing.Point(135, 63);
			this.lblClaimedAmount.Name = "lblClaimedAmount";
			this.lblClaimedAmount.Required = false;
			this.lblClaimedAmount.Size = new System.Drawing.Size(86, 13);
			this.lblClaimedAmount.TabIndex = 37;
			this.lblClaimedAmount.Text = "Claimed Amount:";
			// 
			// lblClaimedUnits
			// 
			this.lblClaimedUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblClaimedUnits.AssociatedLabel = null;
			this.lblClaimedUnits.AutoSize = true;
			this.lblClaimedUnits.IsDataLabel = false;
			this.lblClaimedUnits.Location = new System.Drawing.Point(8, 63);
			this.lblClaimedUnits.Name = "lblClaimedUnits";
			this.lblClaimedUnits.Required = false;
			this.lblClaimedUnits.Size = new System.Drawing.Size(74, 13);
			this.lblClaimedUnits.TabIndex = 36;
			this.lblClaimedUnits.Text = "Claimed Units:";
			// 
			// ntxtClaimedAmount
			// 
			this.ntxtClaimedAmount.AllowNegative = false;
			this.ntxtClaimedAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.ntxtClaimedAmount.AssociatedLabel = null;
			this.ntxtClaimedAmount.ForceDecimals = false;
			this.ntxtClaimedAmount.HiddenText = "";
			this.ntxtClaimedAmount.IsDirty = false;
			this.ntxtClaimedAmount.Location = new System.Drawing.Point(225, 61);
			this.ntxtClaimedAmount.MaxValue = 2147483647D;
			this.ntxtClaimedAmount.MinValue = 0D;
			this.ntxtClaimedAmount.Name = "ntxtClaimedAmount";
			this.ntxtClaimedAmount.NumberOfDecimalDigits = 2;
			this.ntxtClaimedAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Money;
			this.ntxtClaimedAmount.Required = false;
			this.ntxtClaimedAmount.ShowCutCopyPasteContextMenu = false;
			this.ntxtClaimedAmount.Size = new System.Drawing.Size(64, 19);
			this.ntxtClaimedAmount.TabIndex = 7;
			this.ntxtClaimedAmount.UnderlineYOffset = 0;
			// 
			// cboDiagCode4
			// 
			this.cboDiagCode4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cboDiagCode4.AssociatedLabel = this.lblRenderingProvider;
			this.cboDiagCode4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDiagCode4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDiagCode4.FormattingEnabled = true;
			this.cboDiagCode4.IsDirty = false;
			this.cboDiagCode4.Location = new System.Drawing.Point(518, 114);
			this.cboDiagCode4.Name = "cboDiagCode4";
			this.cboDiagCode4.Required = false;
			this.cboDiagCode4.Size = new System.Drawing.Size(250, 21);
			this.cboDiagCode4.TabIndex = 16;
			// 
			// lblRenderingProvider
			// 
			this.lblRenderingProvider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblRenderingProvider.AssociatedLabel = null;
			this.lblRenderingProvider.AutoSize = true;
			this.lblRenderingProvider.IsDataLabel = false;
			this.lblRenderingProvider.Location = new System.Drawing.Point(448, 11);
			this.lblRenderingProvider.Name = "lblRenderingProvider";
			this.lblRenderingProvider.Required = false;
			this.lblRenderingProvider.Size = new System.Drawing.Size(54, 13);
			this.lblRenderingProvider.TabIndex = 12;
			this.lblRenderingProvider.Text = "Renderer:";
			// 
			// lblDiagnosisCode4
			// 
			this.lblDiagnosisCode4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDiagnosisCode4.AssociatedLabel = null;
			this.lblDiagnosisCode4.AutoSize = true;
			this.lblDiagnosisCode4.IsDataLabel = false;
			this.lblDiagnosisCode4.Location = new System.Drawing.Point(448, 117);
			this.lblDiagnosisCode4.Name = "lblDiagnosisCode4";
			this.lblDiagnosisCode4.Required = false;
			this.lblDiagnosisCode4.Size = new System.Drawing.Size(69, 13);
			this.lblDiagnosisCode4.TabIndex = 32;
			this.lblDiagnosisCode4.Text = "Diag Code 4:";
			// 
			// cboDiagCode3
			// 
			this.cboDiagCode3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cboDiagCode3.AssociatedLabel = this.lblRenderingProvider;
			this.cboDiagCode3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDiagCode3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDiagCode3.FormattingEnabled = true;
			this.cboDiagCode3.IsDirty = false;
			this.cboDiagCode3.Location = new System.Drawing.Point(518, 87);
			this.cboDiagCode3.Name = "cboDiagCode3";
			this.cboDiagCode3.Required = false;
			this.cboDiagCode3.Size = new System.Drawing.Size(250, 21);
			this.cboDiagCode3.TabIndex = 15;
			// 
			// lblDiagnosisCode3
			// 
			this.lblDiagnosisCode3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDiagnosisCode3.AssociatedLabel = null;
			this.lblDiagnosisCode3.AutoSize = true;
			this.lblDiagnosisCode3.IsDataLabel = false;
			this.lblDiagnosisCode3.Location = new System.Drawing.Point(448, 90);
			this.lblDiagnosisCode3.Name = "lblDiagnosisCode3";
			this.lblDiagnosisCode3.Required = false;
			this.lblDiagnosisCode3.Size = new System.Drawing.Size(69, 13);
			this.lblDiagnosisCode3.TabIndex = 30;
			this.lblDiagnosisCode3.Text = "Diag Code 3:";
			// 
			// cboDiagCode2
			// 
			this.cboDiagCode2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cboDiagCode2.AssociatedLabel = this.lblRenderingProvider;
			this.cboDiagCode2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDiagCode2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDiagCode2.FormattingEnabled = true;
			this.cboDiagCode2.IsDirty = false;
			this.cboDiagCode2.Location = new System.Drawing.Point(518, 60);
			this.cboDiagCode2.Name = "cboDiagCode2";
			this.cboDiagCode2.Required = false;
			this.cboDiagCode2.Size = new System.Drawing.Size(250, 21);
			this.cboDiagCode2.TabIndex = 14;
			// 
			// lblDiagnosisCode2
			// 
			this.lblDiagnosisCode2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDiagnosisCode2.AssociatedLabel = null;
			this.lblDiagnosisCode2.AutoSize = true;
			this.lblDiagnosisCode2.IsDataLabel = false;
			this.lblDiagnosisCode2.Location = new System.Drawing.Point(448, 63);
			this.lblDiagnosisCode2.Name = "lblDiagnosisCode2";
			this.lblDiagnosisCode2.Required = false;
			this.lblDiagnosisCode2.Size = new System.Drawing.Size(69, 13);
			this.lblDiagnosisCode2.TabIndex = 28;
			this.lblDiagnosisCode2.Text = "Diag Code 2:";
			// 
			// cboDiagCode1
			// 
			this.cboDiagCode1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cboDiagCode1.AssociatedLabel = this.lblRenderingProvider;
			this.cboDiagCode1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDiagCode1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDiagCode1.FormattingEnabled = true;
			this.cboDiagCode1.IsDirty = false;
			this.cboDiagCode1.Location = new System.Drawing.Point(518, 34);
			this.cboDiagCode1.Name = "cboDiagCode1";
			this.cboDiagCode1.Required = false;
			this.cboDiagCode1.Size = new System.Drawing.Size(250, 21);
			this.cboDiagCode1.TabIndex = 13;
			// 
			// lblServiceNameVal
			// 
			this.lblServiceNameVal.AssociatedLabel = null;
			this.lblServiceNameVal.AutoSize = true;
			this.lblServiceNameVal.IsDataLabel = false;
			this.lblServiceNameVal.Location = new System.Drawing.Point(100, 12);
			this.lblServiceNameVal.Name = "lblServiceNameVal";
			this.lblServiceNameVal.Required = false;
			this.lblServiceNameVal.Size = new System.Drawing.Size(0, 13);
			this.lblServiceNameVal.TabIndex = 26;
			// 
			// ntxtAmount
			// 
			this.ntxtAmount.AllowNegative = false;
			this.ntxtAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.ntxtAmount.AssociatedLabel = null;
			this.ntxtAmount.Enabled = false;
			this.ntxtAmount.ForceDecimals = false;
			this.ntxtAmount.HiddenText = "";
			this.ntxtAmount.IsDirty = false;
			this.ntxtAmount.Location = new System.Drawing.Point(225, 34);
			this.ntxtAmount.MaxValue = 2147483647D;
			this.ntxtAmount.MinValue = 0D;
			this.ntxtAmount.Name = "ntxtAmount";
			this.ntxtAmount.NumberOfDecimalDigits = 2;
			this.ntxtAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Money;
			this.ntxtAmount.ReadOnly = true;
			this.ntxtAmount.Required = false;
			this.ntxtAmount.ShowCutCopyPasteContextMenu = false;
			this.ntxtAmount.Size = new System.Drawing.Size(64, 19);
			this.ntxtAmount.TabIndex = 25;
			this.ntxtAmount.UnderlineYOffset = 0;
			// 
			// cboRenderingProvider
			// 
			this.cboRenderingProvider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cboRenderingProvider.AssociatedLabel = this.lblRenderingProvider;
			this.cboRenderingProvider.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboRenderingProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRenderingProvider.FormattingEnabled = true;
			this.cboRenderingProvider.IsDirty = false;
			this.cboRenderingProvider.Location = new System.Drawing.Point(518, 8);
			this.cboRenderingProvider.Name = "cboRenderingProvider";
			this.cboRenderingProvider.Required = true;
			this.cboRenderingProvider.Size = new System.Drawing.Size(250, 21);
			this.cboRenderingProvider.TabIndex = 12;
			// 
			// lblServiceName
			// 
			this.lblServiceName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblServiceName.AssociatedLabel = null;
			this.lblServiceName.AutoSize = true;
			this.lblServiceName.IsDataLabel = false;
			this.lblServiceName.Location = new System.Drawing.Point(7, 11);
			this.lblServiceName.Name = "lblServiceName";
			this.lblServiceName.Required = false;
			this.lblServiceName.Size = new System.Drawing.Size(77, 13);
			this.lblServiceName.TabIndex = 8;
			this.lblServiceName.Text = "Service Name:";
			// 
			// lblAmount
			// 
			this.lblAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblAmount.AssociatedLabel = null;
			this.lblAmount.AutoSize = true;
			this.lblAmount.IsDataLabel = false;
			this.lblAmount.Location = new System.Drawing.Point(135, 37);
			this.lblAmount.Name = "lblAmount";
			this.lblAmount.Required = false;
			this.lblAmount.Size = new System.Drawing.Size(89, 13);
			this.lblAmount.TabIndex = 23;
			this.lblAmount.Text = "Charged Amount:";
			// 
			// txtModifier
			// 
			this.txtModifier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtModifier.AssociatedLabel = this.lblModifier;
			this.txtModifier.HiddenText = "";
			this.txtModifier.IsDirty = false;
			this.txtModifier.Location = new System.Drawing.Point(359, 87);
			this.txtModifier.Name = "txtModifier";
			this.txtModifier.Required = false;
			this.txtModifier.ShowCutCopyPasteContextMenu = false;
			this.txtModifier.Size = new System.Drawing.Size(84, 19);
			this.txtModifier.TabIndex = 10;
			this.txtModifier.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
			this.txtModifier.UnderlineYOffset = 0;
			// 
			// lblModifier
			// 
			this.lblModifier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblModifier.AssociatedLabel = null;
			this.lblModifier.AutoSize = true;
			this.lblModifier.IsDataLabel = false;
			this.lblModifier.Location = new System.Drawing.Point(290, 90);
			this.lblModifier.Name = "lblModifier";
			this.lblModifier.Required = false;
			this.lblModifier.Size = new System.Drawing.Size(47, 13);
			this.lblModifier.TabIndex = 19;
			this.lblModifier.Text = "Modifier:";
			// 
			// lblUnits
			// 
			this.lblUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblUnits.AssociatedLabel = null;
			this.lblUnits.AutoSize = true;
			this.lblUnits.IsDataLabel = false;
			this.lblUnits.Location = new System.Drawing.Point(8, 37);
			this.lblUnits.Name = "lblUnits";
			this.lblUnits.Required = false;
			this.lblUnits.Size = new System.Drawing.Size(77, 13);
			this.lblUnits.TabIndex = 21;
			this.lblUnits.Text = "Charged Units:";
			// 
			// txtProcedureCode
			// 
			this.txtProcedureCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtProcedureCode.AssociatedLabel = this.lblProcedureCode;
			this.txtProcedureCode.HiddenText = "";
			this.txtProcedureCode.IsDirty = false;
			this.txtProcedureCode.Location = new System.Drawing.Point(359, 114);
			this.txtProcedureCode.Name = "txtProcedureCode";
			this.txtProcedureCode.Required = true;
			this.txtProcedureCode.ShowCutCopyPasteContextMenu = false;
			this.txtProcedureCode.Size = new System.Drawing.Size(84, 19);
			this.txtProcedureCode.TabIndex = 11;
			this.txtProcedureCode.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
			this.txtProcedureCode.UnderlineYOffset = 0;
			// 
			// lblProcedureCode
			// 
			this.lblProcedureCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblProcedureCode.AssociatedLabel = null;
			this.lblProcedureCode.AutoSize = true;
			this.lblProcedureCode.IsDataLabel = false;
			this.lblProcedureCode.Location = new System.Drawing.Point(290, 117);
			this.lblProcedureCode.Name = "lblProcedureCode";
			this.lblProcedureCode.Required = false;
			this.lblProcedureCode.Size = new System.Drawing.Size(63, 13);
			this.lblProcedureCode.TabIndex = 17;
			this.lblProcedureCode.Text = "Proc. Code:";
			// 
			// lblDiagnosisCode1
			// 
			this.lblDiagnosisCode1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDiagnosisCode1.AssociatedLabel = null;
			this.lblDiagnosisCode1.AutoSize = true;
			this.lblDiagnosisCode1.IsDataLabel = false;
			this.lblDiagnosisCode1.Location = new System.Drawing.Point(448, 37);
			this.lblDiagnosisCode1.Name = "lblDiagnosisCode1";
			this.lblDiagnosisCode1.Required = false;
			this.lblDiagnosisCode1.Size = new System.Drawing.Size(69, 13);
			this.lblDiagnosisCode1.TabIndex = 15;
			this.lblDiagnosisCode1.Text = "Diag Code 1:";
			// 
			// dteEndDate
			// 
			this.dteEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.dteEndDate.AssociatedLabel = this.lblServiceEndDate;
			this.dteEndDate.BindableValue = ((object)(resources.GetObject("dteEndDate.BindableValue")));
			// 
			// dteEndDate.DropDownCalendar
			// 
			this.dteEndDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteEndDate.DropDownCalendar.Name = "";
			this.dteEndDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteEndDate.DropDownCalendar.TabIndex = 0;
			this.dteEndDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.TextBoxDropDownButton;
			this.dteEndDate.Enabled = false;
			this.dteEndDate.IsDirty = false;
			this.dteEndDate.IsNullDate = true;
			this.dteEndDate.Location = new System.Drawing.Point(359, 61);
			this.dteEndDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteEndDate.Name = "dteEndDate";
			this.dteEndDate.Nullable = true;
			this.dteEndDate.Required = true;
			this.dteEndDate.Size = new System.Drawing.Size(84, 20);
			this.dteEndDate.TabIndex = 9;
			// 
			// lblServiceEndDate
			// 
			this.lblServiceEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblServiceEndDate.AssociatedLabel = null;
			this.lblServiceEndDate.AutoSize = true;
			this.lblServiceEndDate.IsDataLabel = false;
			this.lblServiceEndDate.Location = new System.Drawing.Point(290, 63);
			this.lblServiceEndDate.Name = "lblServiceEndDate";
			this.lblServiceEndDate.Required = false;
			this.lblServiceEndDate.Size = new System.Drawing.Size(68, 13);
			this.lblServiceEndDate.TabIndex = 6;
			this.lblServiceEndDate.Text = "Service End:";
			// 
			// dteStartDate
			// 
			this.dteStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.dteStartDate.AssociatedLabel = this.lblServiceStartDate;
			this.dteStartDate.BindableValue = ((object)(resources.GetObject("dteStartDate.BindableValue")));
			// 
			// dteStartDate.DropDownCalendar
			// 
			this.dteStartDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteStartDate.DropDownCalendar.Name = "";
			this.dteStartDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteStartDate.DropDownCalendar.TabIndex = 0;
			this.dteStartDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.TextBoxDropDownButton;
			this.dteStartDate.Enabled = false;
			this.dteStartDate.IsDirty = false;
			this.dteStartDate.IsNullDate = true;
			this.dteStartDate.Location = new System.Drawing.Point(359, 34);
			this.dteStartDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteStartDate.Name = "dteStartDate";
			this.dteStartDate.Nullable = true;
			this.dteStartDate.Required = true;
			this.dteStartDate.Size = new System.Drawing.Size(84, 20);
			this.dteStartDate.TabIndex = 8;
			// 
			// lblServiceStartDate
			// 
			this.lblServiceStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblServiceStartDate.AssociatedLabel = null;
			this.lblServiceStartDate.AutoSize = true;
			this.lblServiceStartDate.IsDataLabel = false;
			this.lblServiceStartDate.Location = new System.Drawing.Point(290, 37);
			this.lblServiceStartDate.Name = "lblServiceStartDate";
			this.lblServiceStartDate.Required = false;
			this.lblServiceStartDate.Size = new System.Drawing.Size(71, 13);
			this.lblServiceStartDate.TabIndex = 4;
			this.lblServiceStartDate.Text = "Service Start:";
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.AssociatedLabel = null;
			this.btnClose.AssociatedMenuName = null;
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CLOSE;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(701, 453);
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// gbServiceLineItems
			// 
			this.gbServiceLineItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gbServiceLineItems.AssociatedLabel = null;
			this.gbServiceLineItems.CanGrowHorizontally = false;
			this.gbServiceLineItems.CanGrowVertically = false;
			this.gbServiceLineItems.Controls.Add(this.lblTotalUnitsVal);
			this.gbServiceLineItems.Controls.Add(this.lblTotalDollarsVal);
			this.gbServiceLineItems.Controls.Add(this.btnEdit);
			this.gbServiceLineItems.Controls.Add(this.lblTotalDollars);
			this.gbServiceLineItems.Controls.Add(this.btnDeleteAll);
			this.gbServiceLineItems.Controls.Add(this.lblTotalUnits);
			this.gbServiceLineItems.Controls.Add(this.btnDeleteItem);
			this.gbServiceLineItems.Controls.Add(this.grdMain);
			this.gbServiceLineItems.FixedHeight = 0D;
			this.gbServiceLineItems.FixedWidth = 0D;
			this.gbServiceLineItems.HeightFactor = 1D;
			this.gbServiceLineItems.Location = new System.Drawing.Point(4, 51);
			this.gbServiceLineItems.Name = "gbServiceLineItems";
			this.gbServiceLineItems.Required = false;
			this.gbServiceLineItems.Size = new System.Drawing.Size(778, 231);
			this.gbServiceLineItems.TabIndex = 13;
			this.gbServiceLineItems.TabStop = false;
			this.gbServiceLineItems.Text = "Service Line Items";
			this.gbServiceLineItems.WidthFactor = 1D;
			// 
			// lblTotalUnitsVal
			// 
			this.lblTotalUnitsVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTotalUnitsVal.AssociatedLabel = null;
			this.lblTotalUnitsVal.AutoSize = true;
			this.lblTotalUnitsVal.ForeColor = System.Drawing.Color.Blue;
			this.lblTotalUnitsVal.IsDataLabel = true;
			this.lblTotalUnitsVal.Location = new System.Drawing.Point(125, 184);
			this.lblTotalUnitsVal.Name = "lblTotalUnitsVal";
			this.lblTotalUnitsVal.Required = false;
			this.lblTotalUnitsVal.Size = new System.Drawing.Size(0, 13);
			this.lblTotalUnitsVal.TabIndex = 16;
			// 
			// lblTotalDollarsVal
			// 
			this.lblTotalDollarsVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTotalDollarsVal.AssociatedLabel = null;
			this.lblTotalDollarsVal.AutoSize = true;
			this.lblTotalDollarsVal.ForeColor = System.Drawing.Color.Blue;
			this.lblTotalDollarsVal.IsDataLabel = true;
			this.lblTotalDollarsVal.Location = new System.Drawing.Point(341, 184);
			this.lblTotalDollarsVal.Name = "lblTotalDollarsVal";
			this.lblTotalDollarsVal.Required = false;
			this.lblTotalDollarsVal.Size = new System.Drawing.Size(0, 13);
			this.lblTotalDollarsVal.TabIndex = 15;
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit.AssociatedLabel = null;
			this.btnEdit.AssociatedMenuName = null;
			this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.EDIT;
			this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEdit.Location = new System.Drawing.Point(13, 202);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Required = false;
			this.btnEdit.Size = new System.Drawing.Size(75, 23);
			this.btnEdit.TabIndex = 0;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// lblTotalDollars
			// 
			this.lblTotalDollars.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTotalDollars.AssociatedLabel = null;
			this.lblTotalDollars.AutoSize = true;
			this.lblTotalDollars.IsDataLabel = false;
			this.lblTotalDollars.Location = new System.Drawing.Point(225, 185);
			this.lblTotalDollars.Name = "lblTotalDollars";
			this.lblTotalDollars.Required = false;
			this.lblTotalDollars.Size = new System.Drawing.Size(109, 13);
			this.lblTotalDollars.TabIndex = 10;
			this.lblTotalDollars.Text = "Total Dollars Claimed:";
			// 
			// btnDeleteAll
			// 
			this.btnDeleteAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDeleteAll.AssociatedLabel = null;
			this.btnDeleteAll.AssociatedMenuName = null;
			this.btnDeleteAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.DELETE;
			this.btnDeleteAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDeleteAll.Location = new System.Drawing.Point(616, 202);
			this.btnDeleteAll.Name = "btnDeleteAll";
			this.btnDeleteAll.Required = false;
			this.btnDeleteAll.Size = new System.Drawing.Size(75, 23);
			this.btnDeleteAll.TabIndex = 5;
			this.btnDeleteAll.Text = "&Delete All";
			this.btnDeleteAll.UseVisualStyleBackColor = true;
			this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
			// 
			// lblTotalUnits
			// 
			this.lblTotalUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTotalUnits.AssociatedLabel = null;
			this.lblTotalUnits.AutoSize = true;
			this.lblTotalUnits.IsDataLabel = false;
			this.lblTotalUnits.Location = new System.Drawing.Point(10, 185);
			this.lblTotalUnits.Name = "lblTotalUnits";
			this.lblTotalUnits.Required = false;
			this.lblTotalUnits.Size = new System.Drawing.Size(112, 13);
			this.lblTotalUnits.TabIndex = 8;
			this.lblTotalUnits.Text = "Total Units of Service:";
			// 
			// btnDeleteItem
			// 
			this.btnDeleteItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDeleteItem.AssociatedLabel = null;
			this.btnDeleteItem.AssociatedMenuName = null;
			this.btnDeleteItem.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.DEL;
			this.btnDeleteItem.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDeleteItem.Location = new System.Drawing.Point(697, 202);
			this.btnDeleteItem.Name = "btnDeleteItem";
			this.btnDeleteItem.Required = false;
			this.btnDeleteItem.Size = new System.Drawing.Size(75, 23);
			this.btnDeleteItem.TabIndex = 6;
			this.btnDeleteItem.Text = "Delete &Item";
			this.btnDeleteItem.UseVisualStyleBackColor = true;
			this.btnDeleteItem.Click += new System.EventHandler(this.btnDeleteItem_Click);
			// 
			// grdMain
			// 
			this.grdMain.AllowCellNavigation = false;
			this.grdMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdMain.DataRowTemplate = this.dataRowTemplate1;
			this.grdMain.FixedColumnSplitter.Visible = false;
			this.grdMain.FixedHeaderRows.Add(this.columnManagerRow1);
			this.grdMain.FixedHeaderRows.Add(this.groupByRow1);
			this.grdMain.Location = new System.Drawing.Point(10, 17);
			this.grdMain.Name = "grdMain";
			this.grdMain.ReadOnly = true;
			this.grdMain.RowSelectorPane.Visible = false;
			this.grdMain.ScrollBars = Xceed.Grid.GridScrollBars.None;
			this.grdMain.SelectionBackColor = System.Drawing.Color.SteelBlue;
			this.grdMain.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdMain.Size = new System.Drawing.Size(762, 163);
			this.grdMain.TabIndex = 0;
			this.grdMain.TabStop = false;
			this.grdMain.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.AssociatedLabel = null;
			this.btnSave.AssociatedMenuName = null;
			this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SAVE;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSave.Location = new System.Drawing.Point(620, 453);
			this.btnSave.Name = "btnSave";
			this.btnSave.Required = false;
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "&Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// gbClaimInformation
			// 
			this.gbClaimInformation.AssociatedLabel = null;
			this.gbClaimInformation.CanGrowHorizontally = false;
			this.gbClaimInformation.CanGrowVertically = false;
			this.gbClaimInformation.Controls.Add(this.lblPayerVal);
			this.gbClaimInformation.Controls.Add(this.lblPatientIdTopVal);
			this.gbClaimInformation.Controls.Add(this.lblClaimIdVal);
			this.gbClaimInformation.Controls.Add(this.lblPayer);
			this.gbClaimInformation.Controls.Add(this.lblPatientIdTop);
			this.gbClaimInformation.Controls.Add(this.lblClaimId);
			this.gbClaimInformation.FixedHeight = 0D;
			this.gbClaimInformation.FixedWidth = 0D;
			this.gbClaimInformation.HeightFactor = 1D;
			this.gbClaimInformation.Location = new System.Drawing.Point(4, 5);
			this.gbClaimInformation.Name = "gbClaimInformation";
			this.gbClaimInformation.Required = false;
			this.gbClaimInformation.Size = new System.Drawing.Size(778, 40);
			this.gbClaimInformation.TabIndex = 11;
			this.gbClaimInformation.TabStop = false;
			this.gbClaimInformation.Text = "Claim Information";
			this.gbClaimInformation.WidthFactor = 1D;
			// 
			// lblPayerVal
			// 
			this.lblPayerVal.AssociatedLabel = null;
			this.lblPayerVal.AutoSize = true;
			this.lblPayerVal.IsDataLabel = false;
			this.lblPayerVal.Location = new System.Drawing.Point(397, 16);
			this.lblPayerVal.Name = "lblPayerVal";
			this.lblPayerVal.Required = false;
			this.lblPayerVal.Size = new System.Drawing.Size(0, 13);
			this.lblPayerVal.TabIndex = 5;
			// 
			// lblPatientIdTopVal
			// 
			this.lblPatientIdTopVal.AssociatedLabel = null;
			this.lblPatientIdTopVal.AutoSize = true;
			this.lblPatientIdTopVal.IsDataLabel = false;
			this.lblPatientIdTopVal.Location = new System.Drawing.Point(230, 16);
			this.lblPatientIdTopVal.Name = "lblPatientIdTopVal";
			this.lblPatientIdTopVal.Required = false;
			this.lblPatientIdTopVal.Size = new System.Drawing.Size(0, 13);
			this.lblPatientIdTopVal.TabIndex = 4;
			// 
			// lblClaimIdVal
			// 
			this.lblClaimIdVal.AssociatedLabel = null;
			this.lblClaimIdVal.AutoSize = true;
			this.lblClaimIdVal.IsDataLabel = false;
			this.lblClaimIdVal.Location = new System.Drawing.Point(62, 16);
			this.lblClaimIdVal.Name = "lblClaimIdVal";
			this.lblClaimIdVal.Required = false;
			this.lblClaimIdVal.Size = new System.Drawing.Size(0, 13);
			this.lblClaimIdVal.TabIndex = 3;
			// 
			// lblPayer
			// 
			this.lblPayer.AssociatedLabel = null;
			this.lblPayer.AutoSize = true;
			this.lblPayer.IsDataLabel = false;
			this.lblPayer.Location = new System.Drawing.Point(354, 16);
			this.lblPayer.Name = "lblPayer";
			this.lblPayer.Required = false;
			this.lblPayer.Size = new System.Drawing.Size(37, 13);
			this.lblPayer.TabIndex = 2;
			this.lblPayer.Text = "Payer:";
			// 
			// lblPatientIdTop
			// 
			this.lblPatientIdTop.AssociatedLabel = null;
			this.lblPatientIdTop.AutoSize = true;
			this.lblPatientIdTop.IsDataLabel = false;
			this.lblPatientIdTop.Location = new System.Drawing.Point(167, 16);
			this.lblPatientIdTop.Name = "lblPatientIdTop";
			this.lblPatientIdTop.Required = false;
			this.lblPatientIdTop.Size = new System.Drawing.Size(57, 13);
			this.lblPatientIdTop.TabIndex = 1;
			this.lblPatientIdTop.Text = "Patient ID:";
			// 
			// lblClaimId
			// 
			this.lblClaimId.AssociatedLabel = null;
			this.lblClaimId.AutoSize = true;
			this.lblClaimId.IsDataLabel = false;
			this.lblClaimId.Location = new System.Drawing.Point(7, 16);
			this.lblClaimId.Name = "lblClaimId";
			this.lblClaimId.Required = false;
			this.lblClaimId.Size = new System.Drawing.Size(49, 13);
			this.lblClaimId.TabIndex = 0;
			this.lblClaimId.Text = "Claim ID:";
			// 
			// BillingServiceLinesMgmt
			// 
			this.Name = "BillingServiceLinesMgmt";
			this.pnlMain.ResumeLayout(false);
			this.gbServiceLineItemDetail.ResumeLayout(false);
			this.pnlDetails.ResumeLayout(false);
			this.pnlDetails.PerformLayout();
			this.gbServiceLineItems.ResumeLayout(false);
			this.gbServiceLineItems.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.gbClaimInformation.ResumeLayout(false);
			this.gbClaimInformation.PerformLayout();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Money-formatted with two decimals. SetRowFromDetails parses its text back with currency
		/// rules, so it must keep that format.
		/// </summary>
		private NLabel lblClaimedAmount;
		private NNumericTextBox ntxtClaimedAmount;
		private NLabel lblClaimedUnits;
		#endregion

		#region IMehasoftForm Implementation

		/// <summary>
		/// Entry point from the parent screen. It needs at least four arguments: with fewer, the
		/// index throws and the error is rethrown as a TortaraException.
		/// </summary>
		public override void Display(params object[] arguments)
		{
			const string METHOD_NAME = "Display()";

			try
			{
				// Argument order is fixed: the parent claims screen, the claim id, whether the
				// claim was submitted, and the initial service lines. A wrong type or order throws
				// here.
				ParentControl = (BillingClaimsMgmt)arguments[0];
				// Must come before anything that can set IcdVersion, since that loads the
				// diagnosis combos from these code tables.
				_codeTables = MainSDIForm.appObject.CodeTables;
				_claimId = (int)arguments[1];
				_claimSubmitted = (bool)arguments[2];
				// The cast keeps the caller's list object, not a copy. ClearServiceLines therefore
				// empties that same list until RefreshScreen replaces it with a new one.
				_serviceLines = (List<ServiceLine>)arguments[3];

				Dock = DockStyle.Fill;
				// Shown before the grid is built and bound, so the grid is sized within the docked
				// form.
				Show();

				// Unlocks the outer panel as a whole. InitForm then locks only the detail panel,
				// so the grid and buttons stay usable in View mode.
				CommonMethods.LockControls(pnlMain, false);
				pnlMain.Visible = true;

				// InitGrid must run before BindGrid, which looks up every column by name.
				// FillDataLabels and SetDetailsFromRow must follow BindGrid, since they read the
				// grid rows and the binding source's Current.
				InitForm();
				InitGrid();
				BindGrid();
				// Runs after BindGrid so the button checks see the final line count.
				SetButtonState();
				FillDataLabels();
				// Fills the details from the first row selected by BindGrid, or blanks them if
				// there are no lines.
				SetDetailsFromRow();

				// Defaults to Cancel. Each successful save or delete changes it to OK.
				_dialogResult = DialogResult.Cancel;

				// The first close attempt goes through CancelClosePrompt. Once the user has been
				// prompted, later close events follow the recorded answer instead of asking again.
				ParentForm.FormClosing += (s, e) =>
				{
					if (!PromptedForClose)
					{
						e.Cancel = CancelClosePrompt();
					}
					else
					{
						// With the prompt already answered, the form closes only if the user said
						// Yes or the form was in View mode.
						e.Cancel = !IsFormClosing;
					}
				};
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				// The exception is rethrown with this method added to its recorded call stack, so
				// the caller's handler can show the full path.
				throw nex;
			}
			catch (SqlException dbex)
			{
				// Database errors get wrapped with an empty message and this class and method
				// name, the same pattern every method here follows.
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			finally
			{
				// The outer panel is made visible again even when setup failed partway.
				pnlMain.Visible = true;
			}
		}

		/// <summary>
		/// Loads the rendering provider list and locks the detail panel. It runs again on every
		/// refresh, so the provider list is reloaded each time.
		/// </summary>
		private void InitForm()
		{
			const string METHOD_NAME = "InitForm";
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// Binds the provider combo with "id" as the value and "name" as the text.
				// SetDetailsFromRow matches a line's RenderingProvJournalId against these ids.
				CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "name", "billing_rend_prov_combo_journal_retrieve_v", cboRenderingProvider);
				// Locks the details right after the reload, so a refresh always starts read-only
				// whatever mode the controls were in.
				CommonMethods.LockControls(pnlDetails, true);
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Rebinds all four diagnosis combos to one code table. An ICD version of "10.00" selects
		/// the version-10 table, and any other non-empty version selects the default table.
		/// </summary>
		private void LoadDxCombos()
		{
			const string METHOD_NAME = "LoadDxCombos";

			try
			{
				// The comparison is an exact string match. For example "10.00" selects the
				// version-10 table, while "10" or "10.0" selects the default table.
				var codeTableType = _icdVersion == "10.00" ? CodeTableTypes.ctICDDiagnosticCodesV10 : CodeTableTypes.ctICDDiagnosticCodes;

				// All four combos get the same table, so their items and their "none" value always
				// agree.
				_codeTables.BindComboBox(new CodeTableItemCollection(), cboDiagCode1, (int)codeTableType);
				_codeTables.BindComboBox(new CodeTableItemCollection(), cboDiagCode2, (int)codeTableType);
				_codeTables.BindComboBox(new CodeTableItemCollection(), cboDiagCode3, (int)codeTableType);
				_codeTables.BindComboBox(new CodeTableItemCollection(), cboDiagCode4, (int)codeTableType);
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}

		}

		/// <summary>
		/// Rebuilds the columns from scratch. Only the column manager row is added back, so the
		/// group-by header row from the designer is dropped.
		/// </summary>
		private void InitGrid()
		{
			const string METHOD_NAME = "InitGrid";

			try
			{
				//Clear the grid.
				grdMain.DataBindings.Clear();
				// Rows and columns are cleared before rebuilding, so repeated refreshes do not
				// pile up duplicate columns.
				grdMain.DataRows.Clear();
				grdMain.Columns.Clear();
				grdMain.FixedHeaderRows.Clear();
				// Re-adds only the column header row after clearing the fixed header rows.
				grdMain.FixedHeaderRows.Add(this.columnManagerRow1);

				//Add necessary columns to grid - ONLY COLUMNS ACTUALLY USED
				grdMain.Columns.Add(new DataBoundColumn("PatientId"));
				grdMain.Columns.Add(new DataBoundColumn("DisplayId"));
				grdMain.Columns.Add(new DataBoundColumn("ClaimId"));
				grdMain.Columns.Add(new DataBoundColumn("JournalId"));
				grdMain.Columns.Add(new DataBoundColumn("ServiceDtlId"));
				grdMain.Columns.Add(new DataBoundColumn("ServiceDtlDesc"));
				grdMain.Columns.Add(new DataBoundColumn("ServiceId"));
				grdMain.Columns.Add(new DataBoundColumn("ServiceName"));
				grdMain.Columns.Add(new DataBoundColumn("RenderingProvJournalId"));
				grdMain.Columns.Add(new DataBoundColumn("RenderingProvDesc"));
				grdMain.Columns.Add(new DataBoundColumn("ServiceFrom"));
				grdMain.Columns.Add(new DataBoundColumn("ServiceTo"));
				grdMain.Columns.Add(new DataBoundColumn("ClaimedUnits"));
				grdMain.Columns.Add(new DataBoundColumn("ClaimedAmount"));
				grdMain.Columns.Add(new DataBoundColumn("Units"));
				grdMain.Columns.Add(new DataBoundColumn("Amount"));
				grdMain.Columns.Add(new DataBoundColumn("ServiceHdrId"));
				grdMain.Columns.Add(new DataBoundColumn("ServiceHdrDesc"));
				grdMain.Columns.Add(new DataBoundColumn("DiagnosisCode1Id"));
				grdMain.Columns.Add(new DataBoundColumn("DiagnosisCode2Id"));
				grdMain.Columns.Add(new DataBoundColumn("DiagnosisCode3Id"));
				grdMain.Columns.Add(new DataBoundColumn("DiagnosisCode4Id"));
				grdMain.Columns.Add(new DataBoundColumn("Modifier"));
				grdMain.Columns.Add(new DataBoundColumn("ProcedureCode"));
				grdMain.Columns.Add(new DataBoundColumn("HasPaymentAdjustmentTransActivity"));
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// A new BindingSource is created on every bind. CurrentChanged keeps the details in step
		/// with the grid's current row.
		/// </summary>
		private void BindGrid()
		{
			const string METHOD_NAME = "BindGrid";

			try
			{
				// BeginInit and EndInit batch the binding and column changes into one grid update.
				grdMain.BeginInit();

				_bindingSource = new BindingSource();
				_bindingSource.CurrentChanged += bindingSource_CurrentChanged;
				// The grid is bound through this source rather than to the list directly, so
				// moving the grid selection moves Current, which the details, save and delete
				// follow.
				_bindingSource.DataSource = _serviceLines;

				//bind the grid
				grdMain.DataBindings.Clear();
				grdMain.DataSource = _bindingSource;
				grdMain.Refresh();

				//Set all columns to hidden.
				foreach (Column col in grdMain.Columns)
				{
					col.Visible = false;
				}

				// Hidden columns all share VisibleIndex 0. The visible ones run from 1 to 13 in
				// the order set below.
				grdMain.Columns["PatientId"].VisibleIndex = 0;
				grdMain.Columns["PatientId"].Visible = false;
				grdMain.Columns["DisplayId"].VisibleIndex = 0;
				grdMain.Columns["DisplayId"].Visible = false;
				grdMain.Columns["ClaimId"].VisibleIndex = 0;
				grdMain.Columns["ClaimId"].Visible = false;

				grdMain.Columns["JournalId"].VisibleIndex = 1;
				grdMain.Columns["JournalId"].Visible = true;
				grdMain.Columns["JournalId"].Title = "Svc. Line ID";
				grdMain.Columns["JournalId"].Width = 75;
				grdMain.Columns["ServiceName"].VisibleIndex = 2;
				grdMain.Columns["ServiceName"].Visible = true;
				grdMain.Columns["ServiceName"].Title = "Service Name";
				grdMain.Columns["ServiceName"].Width = 150;
				grdMain.Columns["ProcedureCode"].VisibleIndex = 3;
				grdMain.Columns["ProcedureCode"].Visible = true;
				grdMain.Columns["ProcedureCode"].Title = "Proc. Code";
				grdMain.Columns["ProcedureCode"].Width = 65;
				grdMain.Columns["ServiceFrom"].VisibleIndex = 4;
				grdMain.Columns["ServiceFrom"].Visible = true;
				grdMain.Columns["ServiceFrom"].Title = "Srv. Start";
				grdMain.Columns["ServiceFrom"].Width = 65;
				// "d" is the short date pattern of the current culture, so the time part is not
				// shown.
				grdMain.Columns["ServiceFrom"].FormatSpecifier = "d";
				grdMain.Columns["ServiceTo"].VisibleIndex = 5;
				grdMain.Columns["ServiceTo"].Visible = true;
				grdMain.Columns["ServiceTo"].Title = "Srv. End";
				grdMain.Columns["ServiceTo"].Width = 65;
				grdMain.Columns["ServiceTo"].FormatSpecifier = "d";
				grdMain.Columns["Units"].VisibleIndex = 6;
				grdMain.Columns["Units"].Visible = true;
				grdMain.Columns["Units"].Title = "Chrg. Units";
				grdMain.Columns["Units"].Width = 65;
				// "0.###" shows up to three decimals and drops trailing zeros. For example 2.500
				// shows as "2.5" and 3 shows as "3".
				grdMain.Columns["Units"].FormatSpecifier = "0.###";
				grdMain.Columns["Amount"].VisibleIndex = 7;
				grdMain.Columns["Amount"].Visible = true;
				grdMain.Columns["Amount"].Title = "Chrg. Amt.";
				grdMain.Columns["Amount"].Width = 75;
				// "c" formats with the current culture's currency symbol and decimals.
				grdMain.Columns["Amount"].FormatSpecifier = "c";
				grdMain.Columns["ClaimedUnits"].VisibleIndex = 8;
				grdMain.Columns["ClaimedUnits"].Visible = true;
				grdMain.Columns["ClaimedUnits"].Title = "Clm. Units";
				grdMain.Columns["ClaimedUnits"].Width = 65;
				grdMain.Columns["ClaimedUnits"].FormatSpecifier = "0.###";
				grdMain.Columns["ClaimedAmount"].VisibleIndex = 9;
				grdMain.Columns["ClaimedAmount"].Visible = true;
				grdMain.Columns["ClaimedAmount"].Title = "Clm. Amt.";
				grdMain.Columns["ClaimedAmount"].Width = 75;
				grdMain.Columns["ClaimedAmount"].FormatSpecifier = "c";
				grdMain.Columns["ServiceHdrId"].VisibleIndex = 0;
				grdMain.Columns["ServiceHdrId"].Visible = false;
				grdMain.Columns["ServiceHdrDesc"].VisibleIndex = 10;
				grdMain.Columns["ServiceHdrDesc"].Visible = true;
				grdMain.Columns["ServiceHdrDesc"].Title = "Service";
				grdMain.Columns["ServiceHdrDesc"].Width = 100;
				grdMain.Columns["ServiceDtlId"].VisibleIndex = 0;
				grdMain.Columns["ServiceDtlId"].Visible = false;
				grdMain.Columns["ServiceDtlDesc"].VisibleIndex = 11;
				grdMain.Columns["ServiceDtlDesc"].Visible = true;
				grdMain.Columns["ServiceDtlDesc"].Title = "Service Type";
				grdMain.Columns["ServiceDtlDesc"].Width = 135;
				grdMain.Columns["ServiceId"].VisibleIndex = 0;
				grdMain.Columns["ServiceId"].Visible = false;
				grdMain.Columns["RenderingProvJournalId"].VisibleIndex = 0;
				grdMain.Columns["RenderingProvJournalId"].Visible = false;
				grdMain.Columns["RenderingProvDesc"].VisibleIndex = 12;
				grdMain.Columns["RenderingProvDesc"].Visible = true;
				grdMain.Columns["RenderingProvDesc"].Title = "Rendering Provider";
				grdMain.Columns["RenderingProvDesc"].Width = 170;
				grdMain.Columns["DiagnosisCode1Id"].VisibleIndex = 0;
				grdMain.Columns["DiagnosisCode1Id"].Visible = false;
				grdMain.Columns["DiagnosisCode2Id"].VisibleIndex = 0;
				grdMain.Columns["DiagnosisCode2Id"].Visible = false;
				grdMain.Columns["DiagnosisCode3Id"].VisibleIndex = 0;
				grdMain.Columns["DiagnosisCode3Id"].Visible = false;
				grdMain.Columns["DiagnosisCode4Id"].VisibleIndex = 0;
				grdMain.Columns["DiagnosisCode4Id"].Visible = false;
				grdMain.Columns["Modifier"].VisibleIndex = 0;
				grdMain.Columns["Modifier"].Visible = false;
				grdMain.Columns["HasPaymentAdjustmentTransActivity"].VisibleIndex = 13;
				grdMain.Columns["HasPaymentAdjustmentTransActivity"].Visible = true;
				grdMain.Columns["HasPaymentAdjustmentTransActivity"].Title = "Has Pymt/Adj Activity";
				grdMain.Columns["HasPaymentAdjustmentTransActivity"].Width = 120;
				
				grdMain.EndInit();

				// Selects the first row so the details and the edit state refer to a defined line.
				// With no rows nothing is selected.
				if (grdMain.DataRows.Count > 0)
				{
					grdMain.SelectedRows.Clear();
					grdMain.SelectedRows.Add(grdMain.DataRows[0]);
					// Kept as the grid's current row after the selection is set to the first data
					// row.
					currentRow = (DataRow)grdMain.CurrentRow;
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Errors are shown rather than rethrown because this runs from a binding event with no
		/// caller to handle them.
		/// </summary>
		private void bindingSource_CurrentChanged(object sender, EventArgs e)
		{
			const string METHOD_NAME = "bindingSource_CurrentChanged";		

			try
			{
				SetDetailsFromRow();
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException dbex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Copies the binding source's current line into every detail control. It is called after
		/// each bind, on each CurrentChanged, and from Close to throw away edits that were not
		/// saved.
		/// </summary>
		private void SetDetailsFromRow()
		{
			const string METHOD_NAME = "SetDetailsFromRow";

			try
			{
				// With no lines, Current is null, so every control is reset to blank instead.
				if (_serviceLines.Count > 0)
				{
					// Reads from the binding source rather than the grid, so the details follow
					// the same line that save and delete use.
					var current = ((ServiceLine)_bindingSource.Current);
					_serviceLineHasPymtAdjTransActivity = current.HasPaymentAdjustmentTransActivity;
					int naValue = -2;

					// Selecting by value relies on the provider list loaded by InitForm, which
					// holds ids of the same kind as RenderingProvJournalId.
					cboRenderingProvider.SelectedValue = current.RenderingProvJournalId;
					dteStartDate.BindableValue = current.ServiceFrom;
					dteEndDate.BindableValue = current.ServiceTo;
					txtModifier.Text = current.Modifier;
					txtProcedureCode.Text = current.ProcedureCode;
					// The format uses a literal dollar sign regardless of culture. For example
					// 1234.5 becomes "$1,234.50", which SetRowFromDetails parses back to 1234.5.
					ntxtAmount.Text = String.Format("{0:$#,0.00}", current.Amount);
					// Charged units are shown in a label, not an input box, so the user cannot
					// change them.
					lblChargedUnits.Text = current.Units.ToString("0.###");
					ntxtClaimedAmount.Text = String.Format("{0:$#,0.00}", current.ClaimedAmount);
					ntxtClaimedUnits.Text = current.ClaimedUnits.ToString("0.###");
					// The version must be set before the diagnosis combos are given values below,
					// so their items already come from the matching code table when SelectedValue
					// is assigned.
					if (current.ICDVersion != null && current.ICDVersion != string.Empty)
					{
						IcdVersion = current.ICDVersion;
					}
					else
					{
						IcdVersion = string.Empty;
					}
					lblServiceNameVal.Text = current.ServiceName;
					// The "none" entry in the diagnosis combos has the value -2 for version
					// "10.00" and -1 otherwise. A stored id of 0 or of that value is shown as the
					// "none" entry.
					switch (IcdVersion)
					{
						case "10.00":
							naValue = -2;
							break;
						default:
							naValue = -1;
							break;
					}
					// Example: under version "10.00" a stored id of 0 or -2 selects the -2 "none"
					// entry, while a stored 57 selects code 57.
					if (current.DiagnosisCode1Id != 0 && current.DiagnosisCode1Id != naValue)
					{
						cboDiagCode1.SelectedValue = current.DiagnosisCode1Id;
					}
					else
					{
						cboDiagCode1.SelectedValue = naValue;
					}
					if (current.DiagnosisCode2Id != 0 && current.DiagnosisCode2Id != naValue)
					{
						cboDiagCode2.SelectedValue = current.DiagnosisCode2Id;
					}
					else
					{
						cboDiagCode2.SelectedValue = naValue;
					}
					if (current.DiagnosisCode3Id != 0 && current.DiagnosisCode3Id != naValue)
					{
						cboDiagCode3.SelectedValue = current.DiagnosisCode3Id;
					}
					else
					{
						cboDiagCode3.SelectedValue = naValue;
					}
					if (current.DiagnosisCode4Id != 0 && current.DiagnosisCode4Id != naValue)
					{
						cboDiagCode4.SelectedValue = current.DiagnosisCode4Id;
					}
					else
					{
						cboDiagCode4.SelectedValue = naValue;
					}
				}
				else
				{
					// With no line there is no version, so -2 is used for all four combos
					// regardless of which table they currently hold.
					int naValue = -2;

					// 0 is used as the "no provider" selection when there is no line to show.
					cboRenderingProvider.SelectedValue = 0;
					dteStartDate.BindableValue = null;
					dteEndDate.BindableValue = null;
					txtModifier.Text = "";
					txtProcedureCode.Text = "";
					ntxtAmount.Text = "";
					lblChargedUnits.Text = "";
					ntxtClaimedAmount.Text = "";
					ntxtClaimedUnits.Text = "";
					// Setting the version to empty does not reload the combos, so they keep the
					// previous line's table.
					IcdVersion = string.Empty;
					lblServiceNameVal.Text = "";
					cboDiagCode1.SelectedValue = naValue;
					cboDiagCode2.SelectedValue = naValue;
					cboDiagCode3.SelectedValue = naValue;
					cboDiagCode4.SelectedValue = naValue;
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Writes the detail controls into the bound ServiceLine in place. SaveServiceLine then
		/// sends that same object, so this must run first.
		/// </summary>
		private void SetRowFromDetails()
		{
			const string METHOD_NAME = "SetRowFromDetails";

			try
			{
				var current = ((ServiceLine)_bindingSource.Current);

				// A null provider selection leaves the stored provider unchanged. A changed one is
				// written only when it differs from the stored id.
				if (cboRenderingProvider.SelectedValue != null)
				{
					if ((int)cboRenderingProvider.SelectedValue != current.RenderingProvJournalId)
						current.RenderingProvJournalId = (int)cboRenderingProvider.SelectedValue;
				}

				// Both dates are required controls. These casts assume a DateTime, not DBNull, is
				// present.
				current.ServiceFrom = (DateTime)dteStartDate.BindableValue;
				current.ServiceTo = (DateTime)dteEndDate.BindableValue;
				current.Modifier = txtModifier.Text;
				// The procedure code and modifier are copied exactly as typed.
				current.ProcedureCode = txtProcedureCode.Text;
				// The amount boxes hold text formatted as "$#,0.00", so they are parsed with
				// currency rules. For example, "$1,234.50" becomes 1234.5.
				current.Amount = double.Parse(ntxtAmount.Text, System.Globalization.NumberStyles.Currency);
				// Charged units are read back from the label text written as "0.###". For example,
				// 2.5 is shown as "2.5" and read back as 2.5m.
				current.Units = Convert.ToDecimal(lblChargedUnits.Text);
				current.ClaimedAmount = double.Parse(ntxtClaimedAmount.Text, System.Globalization.NumberStyles.Currency);
				// The claimed units text is parsed with the current culture. For example "1.25"
				// becomes 1.25m.
				current.ClaimedUnits = Convert.ToDecimal(ntxtClaimedUnits.Text);

				// Overwritten by the switch below. The assignment only gives the variable a value
				// before the switch.
				int naValue = -2;

				// This switches on the line's own ICDVersion, not the IcdVersion property. The two
				// agree because SetDetailsFromRow copies one into the other when the row is shown.
				switch (current.ICDVersion)
				{
					case "10.00":
						naValue = -2;
						break;
					default:
						naValue = -1;
						break;
				}

				// The "none" entry is stored back as 0, the value SetDetailsFromRow treats as
				// empty. A null selection leaves the stored id unchanged.
				if (cboDiagCode1.SelectedValue != null)
				{
					if ((int)cboDiagCode1.SelectedValue == naValue)
					{
						// Example: under version "10.00", a combo value of -2 is stored as 0,
						// while a value of 57 is stored as 57.
						current.DiagnosisCode1Id = 0;
					}
					else
					{
						current.DiagnosisCode1Id = (int)cboDiagCode1.SelectedValue;
					}
				}
				if (cboDiagCode2.SelectedValue != null)
				{
					if ((int)cboDiagCode2.SelectedValue == naValue)
					{
						current.DiagnosisCode2Id = 0;
					}
					else
					{
						current.DiagnosisCode2Id = (int)cboDiagCode2.SelectedValue;
					}
				}
				if (cboDiagCode3.SelectedValue != null)
				{
					if ((int)cboDiagCode3.SelectedValue == naValue)
					{
						current.DiagnosisCode3Id = 0;
					}
					else
					{
						current.DiagnosisCode3Id = (int)cboDiagCode3.SelectedValue;
					}
				}
				if (cboDiagCode4.SelectedValue != null)
				{
					if ((int)cboDiagCode4.SelectedValue == naValue)
					{
						current.DiagnosisCode4Id = 0;
					}
					else
					{
						current.DiagnosisCode4Id = (int)cboDiagCode4.SelectedValue;
					}
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// The details are filled by SetDetailsFromRow, not by data binding. This clears any
		/// bindings the detail controls hold, and runs when no lines remain and when the form
		/// closes.
		/// </summary>
		private void UnbindControls()
		{
			const string METHOD_NAME = "UnbindControls";
			try
			{
				cboRenderingProvider.DataBindings.Clear();
				txtModifier.DataBindings.Clear();
				dteStartDate.DataBindings.Clear();
				dteEndDate.DataBindings.Clear();
				txtProcedureCode.DataBindings.Clear();
				cboDiagCode1.DataBindings.Clear();
				cboDiagCode2.DataBindings.Clear();
				cboDiagCode3.DataBindings.Clear();
				cboDiagCode4.DataBindings.Clear();
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		#endregion

		#region ISolsalioForm Members

		#region Button Events Region

		#region Edit button events

		/// <summary>
		/// Asks for confirmation when the claim was submitted or the shown line has remittance
		/// activity, then enters Edit mode.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnEdit_Click";
			try
			{
				// Both warnings can appear in turn. Answering No to either leaves the form in View
				// mode.
				if (_claimSubmitted)
				{
					if (MessageBox.Show("The Service Line you are about to edit is tied to a Claim that has already been exported. Editing this Service Line will make it inconsistent with any previously created export files, which could affect the claim remittance process, including 835 EDI file loading. " + 
						"Are you sure you want to continue with this edit operation? ", "Warning! Service Line is Associated with a Submitted Claim",
					               MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
					{
						return;
					}
				}
				
				if (_serviceLineHasPymtAdjTransActivity)
				{
					if (MessageBox.Show("The Service Line you are about to edit has Payment, Adjustment and/or Transfer remittance activity previously associated with it. Editing this Service Line will make it inconsistent with any previously created export files, which could affect any further remittance activity for this Service Line, including 835 EDI file loading. " + 
						"Are you sure you want to continue with this edit operation? ", "Warning! Service Line has Payment/Adjustment/Transfer Activity",
					               MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
					{
						return;
					}
				}
				// Reached only when each warning that applies was answered Yes.
				EditRow();
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException dbex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Switches to Edit mode and tells the parent that editing is under way.
		/// </summary>
		private void EditRow()
		{
			const string METHOD_NAME = "EditRow";
			
			try
			{
				_currentMode = FormModes.Edit;
				// Buttons are set first. SetFormState then unlocks the details, runs the diagnosis
				// cascade and attaches its handlers.
				SetButtonState();
				SetFormState();
				// Tells the parent that this screen is now in Edit mode.
				ParentControl.SetBillingServiceLineManagementEditModeStatus(true);
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		#endregion

		#region Save Button events

		/// <summary>
		/// Validates, saves the current line through the service, reloads the lines, and refreshes
		/// the claim in the parent.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			const string METHOD_NAME = "btnSave_Click";

			try
			{
				// Validation runs first. On failure the form stays in Edit mode with the offending
				// label highlighted.
				if (ValidateDetails())
				{
					this.Cursor = Cursors.WaitCursor;
					// View mode is set before the save. If the save throws, the buttons already
					// show View while the panel keeps its edit state.
					_currentMode = FormModes.View;
					SetButtonState();
					// The controls are copied into the bound line before saving, because
					// SaveServiceLine sends Current, not the controls.
					SetRowFromDetails();
					// Sends the bound line, which SetRowFromDetails has just updated.
					SaveServiceLine();
					// Switches the panel to View state, locking the details and detaching the
					// diagnosis handlers, once the service call has returned.
					SetFormState();
					_dialogResult = DialogResult.OK;
					// Fills the totals from the current grid rows. RefreshScreen recomputes them
					// again from the reloaded lines.
					FillDataLabels();
					// Reloads the lines from the service, so the grid reflects what was stored and
					// the first row becomes current again.
					RefreshScreen();
					// False is passed because the claim still has lines after a save.
					ParentControl.RefreshClaims(_claimId, false);
					ParentControl.SetBillingServiceLineManagementEditModeStatus(false);
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException dbex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Sets the grid, the detail panel, the amount boxes and the diagnosis handlers to match
		/// _currentMode. Edit and New are treated the same.
		/// </summary>
		private void SetFormState()
		{
			const string METHOD_NAME = "SetFormState";

			try
			{
				switch (_currentMode)
				{
					case FormModes.Edit:
						// The grid is disabled while editing so the current row, and with it the
						// line being edited, cannot change before save or cancel.
						grdMain.Enabled = false;
						CommonMethods.LockControls(pnlDetails, false);
						
						//Do extra work for the controls that have business logic concerning their Enable states
						ntxtAmount.Enabled = false;
						// Claimed amount and claimed units are the only numeric boxes the user may
						// change. The charged amount stays disabled.
						ntxtClaimedAmount.Enabled = true;
						ntxtClaimedUnits.Enabled = true;
						// The initial correction runs before the SelectedIndexChanged handlers are
						// attached. Its own value changes therefore do not re-enter
						// SetCbosEnabled.
						SetCbosEnabled();

						// Attached on entering Edit or New and detached again in View, so the
						// cascade only runs while the details are editable.
						cboDiagCode1.SelectedIndexChanged += cboDiagCode_SelectedIndexChanged;
						cboDiagCode2.SelectedIndexChanged += cboDiagCode_SelectedIndexChanged;
						cboDiagCode3.SelectedIndexChanged += cboDiagCode_SelectedIndexChanged;
						cboDiagCode4.SelectedIndexChanged += cboDiagCode_SelectedIndexChanged;

						break;
					// Has the same steps as the Edit branch.
					case FormModes.New:
						grdMain.Enabled = false;
						CommonMethods.LockControls(pnlDetails, false);
						//Do extra work for the controls that have business logic concerning their Enable states
						ntxtAmount.Enabled = false;
						ntxtClaimedAmount.Enabled = true;
						ntxtClaimedUnits.Enabled = true;
						SetCbosEnabled();

						cboDiagCode1.SelectedIndexChanged += cboDiagCode_SelectedIndexChanged;
						cboDiagCode2.SelectedIndexChanged += cboDiagCode_SelectedIndexChanged;
						cboDiagCode3.SelectedIndexChanged += cboDiagCode_SelectedIndexChanged;
						cboDiagCode4.SelectedIndexChanged += cboDiagCode_SelectedIndexChanged;

						break;
					case FormModes.View:
						// The grid is enabled again so another line can be selected.
						grdMain.Enabled = true;
						ntxtAmount.Enabled = false;
						ntxtClaimedAmount.Enabled = false;
						ntxtClaimedUnits.Enabled = false;
						// Locks the whole panel after the amount boxes are disabled, leaving the
						// details read-only.
						CommonMethods.LockControls(pnlDetails, true);

						// Detaching here stops the later row changes in SetDetailsFromRow from
						// rearranging combos the user cannot edit.
						cboDiagCode1.SelectedIndexChanged -= cboDiagCode_SelectedIndexChanged;
						cboDiagCode2.SelectedIndexChanged -= cboDiagCode_SelectedIndexChanged;
						cboDiagCode3.SelectedIndexChanged -= cboDiagCode_SelectedIndexChanged;
						cboDiagCode4.SelectedIndexChanged -= cboDiagCode_SelectedIndexChanged;

						break;
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Keeps the four diagnosis combos filled in order. Index 0 counts as "empty". Any combo
		/// after the first empty one is forced to the "none" value, and only the next combo after
		/// the last filled one is enabled.
		/// </summary>
		private void SetCbosEnabled()
		{
			// The method name recorded on errors differs from the method's own name.
			const string METHOD_NAME = "SetCboState";

			try
			{
				var current = ((ServiceLine)_bindingSource.Current);
				int naValue = -2;
				switch (IcdVersion)
				{
					case "10.00":
						naValue = -2;
						break;
					default:
						naValue = -1;
						break;
				}

				//Control order correction code
				if (cboDiagCode1.SelectedIndex == 0)
				{
					cboDiagCode2.SelectedValue = naValue;
					cboDiagCode3.SelectedValue = naValue;
					cboDiagCode4.SelectedValue = naValue;
				}
				else if (cboDiagCode2.SelectedIndex == 0)
				{
					cboDiagCode3.SelectedValue = naValue;
					cboDiagCode4.SelectedValue = naValue;
				}
				else if (cboDiagCode3.SelectedIndex == 0)
				{
					cboDiagCode4.SelectedValue = naValue;
				}


				//Dx combo lockdown code
				if (cboDiagCode1.SelectedIndex == 0 && cboDiagCode2.SelectedIndex == 0
					&& cboDiagCode3.SelectedIndex == 0 && cboDiagCode4.SelectedIndex == 0)
				{
					cboDiagCode1.Enabled = true;
					cboDiagCode2.Enabled = false;
					cboDiagCode3.Enabled = false;
					cboDiagCode4.Enabled = false;
				}
				// With only Diag 1 filled, Diag 2 opens for input and Diag 3 and 4 stay locked at
				// "none".
				if (cboDiagCode1.SelectedIndex != 0 && cboDiagCode2.SelectedIndex == 0 
					&& cboDiagCode3.SelectedIndex == 0 && cboDiagCode4.SelectedIndex == 0)
				{
					cboDiagCode1.Enabled = true;
					cboDiagCode2.Enabled = true;
					cboDiagCode3.Enabled = false;
					cboDiagCode3.SelectedValue = naValue;
					cboDiagCode4.Enabled = false;
					cboDiagCode4.SelectedValue = naValue;
				}
				// With Diag 1 and 2 filled, Diag 3 opens for input and Diag 4 is locked at "none".
				if (cboDiagCode1.SelectedIndex != 0 && cboDiagCode2.SelectedIndex != 0 
					&& cboDiagCode3.SelectedIndex == 0 && cboDiagCode4.SelectedIndex == 0)
				{
					cboDiagCode1.Enabled = true;
					cboDiagCode2.Enabled = true;
					cboDiagCode3.Enabled = true;
					cboDiagCode4.Enabled = false;
					cboDiagCode4.SelectedValue = naValue;
				}
				// With Diag 1 to 3 filled, all four combos are editable.
				if (cboDiagCode1.SelectedIndex != 0 && cboDiagCode2.SelectedIndex != 0 
					&& cboDiagCode3.SelectedIndex != 0 && cboDiagCode4.SelectedIndex == 0)
				{
					cboDiagCode1.Enabled = true;
					cboDiagCode2.Enabled = true;
					cboDiagCode3.Enabled = true;
					cboDiagCode4.Enabled = true;
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// In View mode, Edit and both deletes need the matching permission and at least one line.
		/// In Edit or New mode, only Save and Close are active.
		/// </summary>
		private void SetButtonState()
		{
			// Each permission check passes the same pair of arguments.
			const string METHOD_NAME = "SetButtonState";

			try
			{
				switch (_currentMode)
				{
					case FormModes.View:
						btnSave.Visible = false;
						btnSave.Enabled = false;
						btnClose.Text = "&Close";
						btnClose.Visible = true;
						btnClose.Enabled = true;
						btnEdit.Visible = true;
						// Edit needs both the edit permission and at least one line, so an empty
						// claim leaves it disabled.
						btnEdit.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((short)1, 182) && _serviceLines.Count > 0;
						btnDeleteAll.Visible = true;
						btnDeleteAll.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission((short)1, 182) && _serviceLines.Count > 0;
						btnDeleteItem.Visible = true;
						btnDeleteItem.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission((short)1, 182) && _serviceLines.Count > 0;
						CommonMethods.LockControls(pnlDetails, true);

						break;
					case FormModes.Edit:
					case FormModes.New:
						btnSave.Visible = true;
						// Save also needs a line to exist, since it writes into the binding
						// source's Current.
						btnSave.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission((short)1, 182) && _serviceLines.Count > 0;
						btnClose.Text = "&Cancel";
						btnClose.Visible = true;
						btnClose.Enabled = true;
						btnDeleteAll.Enabled = false;
						btnDeleteAll.Visible = true;
						btnEdit.Visible = true;
						btnEdit.Enabled = false;
						btnDeleteItem.Visible = true;
						btnDeleteItem.Enabled = false;
						CommonMethods.LockControls(pnlDetails, false);
						// LockControls re-enables every control in the panel, so the charged
						// amount is disabled again afterwards and stays read-only.
						ntxtAmount.Enabled = false;  //Must be after LockControls

						break;
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Stamps the entry date and user onto the bound line and sends it to the billing service,
		/// blocking until the call returns.
		/// </summary>
		private void SaveServiceLine()
		{
			const string METHOD_NAME = "SaveServiceLine";

			try
			{
				this.Cursor = Cursors.WaitCursor;

				((ServiceLine)_bindingSource.Current).EntryDate = DateTime.Now;
				((ServiceLine)_bindingSource.Current).EnteredBy = MainSDIForm.appObject.UserID;
				
				// The service call runs on the thread pool and the UI thread blocks on Result.
				// Work inside the call therefore never needs the blocked UI thread. A failure
				// surfaces as an AggregateException, which the general catch wraps.
				var task = Task.Run(() => BillingClaimsWrapper.SaveServiceLine(MainSDIForm.Server, ((ServiceLine)_bindingSource.Current)));
				_ = task.Result;

				// Reached only when the call succeeded. On failure, btnSave_Click's finally block
				// resets the cursor.
				this.Cursor = Cursors.Default;
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Returns false, after showing a message and turning the matching label red, when Diag 1
		/// is at its "none" entry or Service End is before Service Start.
		/// </summary>
		private bool ValidateDetails()
		{
			const string METHOD_NAME = "ValidateDetails";

			try
			{
				bool status = true,
				     dateStatus = true;

				// Index 0 is the "none" entry. At least one diagnosis code is required before a
				// save.
				if (cboDiagCode1.SelectedIndex == 0)
				{
					MessageBox.Show("The Service Line cannot be saved without at least one Diagnosis Code.", "Diagnosis Code Missing");
					lblDiagnosisCode1.ForeColor = Color.Firebrick;
					return false;
				}

				//Validate Date Boundaries
				if (dteStartDate.BindableValue != DBNull.Value && dteEndDate.BindableValue != DBNull.Value
					&& ((DateTime)dteEndDate.BindableValue) < ((DateTime)dteStartDate.BindableValue))
				{
					dateStatus = false;
					// This is lblServiceEndDate, the label set as the end date's associated label
					// in InitializeComponent.
					dteEndDate.AssociatedLabel.ForeColor = Color.Firebrick;
					MessageBox.Show("Service End cannot be set before Service Start!", "Claims Generator"
						, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				
				// status is never set to false above, so only the diagnosis and date checks can
				// block a save.
				if (!status)
				{
					MessageBox.Show(@"One or more required fields are missing or invalid.  Update the highlighted fields and try again."
						, "Claims Generator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				return status && dateStatus;

			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		#endregion

		#region Close/Cancel and Delete Button events

		/// <summary>
		/// Handles three cases by remittance activity: every line has it, no line has it, or some
		/// do.
		/// </summary>
		private void btnDeleteAll_Click(object sender, EventArgs e)
		{
			const string METHOD_NAME = "btnDeleteAll_Click";

			try
			{
				this.Cursor = Cursors.WaitCursor;
				
				// On an empty list, All is true here, so the "cannot be deleted" message shows and
				// nothing is deleted.
				if (_serviceLines.All(sl => sl.HasPaymentAdjustmentTransActivity))
				{
					// OK is the only button on this message, so the method always returns here.
					if (MessageBox.Show("All Service Lines you are trying to delete have Payment, Adjustment and/or Transfer remittance activity associated with them, and cannot be deleted unless all associated activity is Voided (Undone).",
						"Service Lines Cannot be Deleted",
						MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
					{
						return;
					}
				}

				// When no line has remittance activity, the whole claim's lines are removed by
				// claim id in one call. RefreshClaims is told the claim is now empty.
				if (_serviceLines.All(sl => !sl.HasPaymentAdjustmentTransActivity))
				{
					if (MessageBox.Show("Are you sure you want to Delete all Service Lines?", "Delete All Service Lines?",
				  	               MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						var claimParamsDTO = new ClaimParamsDTO();

						claimParamsDTO.ClaimNaturalId = _claimId;
						claimParamsDTO.UserId = MainSDIForm.appObject.UserID;
						
						// Deletes by claim id, so lines not in the local list are also covered by
						// the request.
						var task = Task.Run(() => BillingClaimsWrapper.DeleteAllServiceLines(MainSDIForm.Server, claimParamsDTO));

						// Blocks until the service call finishes. The result text is discarded;
						// only a thrown error matters.
						task.Result.ToString();
						_dialogResult = DialogResult.OK;
						RefreshScreen();
						// True is passed because the claim has no lines left.
						ParentControl.RefreshClaims(_claimId, true);
					}
				}
				// In the mixed case, only lines without activity are deleted, by their natural
				// ids. The claim still has lines, so RefreshClaims gets false.
				if (_serviceLines.Any(sl => !sl.HasPaymentAdjustmentTransActivity))
				{
					if (_serviceLines.Any(sl => sl.HasPaymentAdjustmentTransActivity))
					{
						var naturalIds = new List<int>();
						var delLineNaturalIds = new List<int>();

						foreach (ServiceLine current in _serviceLines.Where(sl => sl.HasPaymentAdjustmentTransActivity))
						{
							naturalIds.Add(current.NaturalId);
						}

						foreach (ServiceLine current in _serviceLines.Where(sl => !sl.HasPaymentAdjustmentTransActivity))
						{
							delLineNaturalIds.Add(current.NaturalId);
						}

						// For example, with 5 lines of which 2 have activity, the prompt reports 2
						// that cannot be deleted and offers to delete 3.
						int assocSvcLines = naturalIds.Count();
						int remainingSvcLines = delLineNaturalIds.Count();

						var sb = new StringBuilder();
						sb.Append("There are  ").Append(assocSvcLines.ToString()).Append("  Service Lines with associated Payment, Adjustment and/or Transfer activity, which cannot be deleted unless all associated activity is Voided (Undone).")
							.AppendLine().AppendLine()
							.Append("There are  ").Append(remainingSvcLines.ToString()).Append("  Service Lines which can be deleted.  Are you sure you want to delete  ")
							.Append(remainingSvcLines.ToString()).Append("  Service Lines from this Claim?");
						
						if (MessageBox.Show(sb.ToString(), "Delete Service Lines?",
						               MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							var claimParamsDTO = new ClaimParamsDTO();

							claimParamsDTO.ServiceLineNaturalIds = delLineNaturalIds;
							claimParamsDTO.UserId = MainSDIForm.appObject.UserID;
							// Tags the request with the calling screen and action.
							claimParamsDTO.Sender = "BillingServiceLineMgmt.DeleteAll";

							var task = Task.Run(() => BillingClaimsWrapper.DeleteServiceLines(MainSDIForm.Server, claimParamsDTO));

							task.Result.ToString();

							_dialogResult = DialogResult.OK;
							RefreshScreen();
							ParentControl.RefreshClaims(_claimId, false);
						}
					}
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException dbex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Deletes the line shown in the details after a confirmation, unless that line has
		/// remittance activity.
		/// </summary>
		private void btnDeleteItem_Click(object sender, EventArgs e)
		{
			const string METHOD_NAME = "btnDeleteItem_Click";

			try
			{
				// This flag comes from the row last shown in the details. A line with remittance
				// activity is never sent for deletion.
				if (_serviceLineHasPymtAdjTransActivity)
				{
					if (MessageBox.Show("The Service Line you are trying to delete has Payment, Adjustment and/or Transfer remittance activity previously associated with it, and cannot be deleted unless all associated activity is Voided (Undone).", 
						"Service Line Cannot be Deleted",
						MessageBoxButtons.OK, MessageBoxIcon.Stop) == DialogResult.OK)
					{
						return;
					}
				}
				if (MessageBox.Show("Are you sure you want to Delete this Service Line?", "Delete Service Line?",
				                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					this.Cursor = Cursors.WaitCursor;
				
					// Only the natural id and the user are sent. A fresh object keeps the bound
					// line untouched if the call fails.
					ServiceLine current = new ServiceLine();
					current.NaturalId = ((ServiceLine)_bindingSource.Current).NaturalId;
					current.EnteredBy = MainSDIForm.appObject.UserID;
					
					var task = Task.Run(() => BillingClaimsWrapper.DeleteServiceLine(MainSDIForm.Server, current));

					// Blocks until the delete finishes. Only an exception stops the refresh steps
					// below.
					task.Result.ToString();
					_dialogResult = DialogResult.OK;
					RefreshScreen();
					// RefreshScreen has already reloaded the list, so the count tells whether the
					// claim has any lines left.
					if (_serviceLines.Count > 0)
					{
						ParentControl.RefreshClaims(_claimId, false);
					}
					else
					{
						ParentControl.RefreshClaims(_claimId, true);
					}
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException dbex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Cancel returns to View and throws away unsaved values when the details are refreshed
		/// next. Close goes through the close prompt.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			const string METHOD_NAME = "btnClose_Click";

			try
			{
				// In Edit or New mode the button reads "Cancel" and only returns to View without
				// saving. Otherwise it closes the window.
				switch (CurrentMode)
				{
					case FormModes.Edit:
					case FormModes.New:

						_currentMode = FormModes.View;
						SetButtonState();
						SetFormState();
						ParentControl.SetBillingServiceLineManagementEditModeStatus(true);
						
						break;
					default:
						// Calls this class's Close, which prompts if needed and then closes the
						// host form.
						Close();
						break;
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException dbex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Resets this control to View and clears bindings before closing the host form. The parent
		/// is told that editing ended and that the owned form closed.
		/// </summary>
		public void Close()
		{
			// In View mode CancelClosePrompt returns false without asking, so closing goes ahead
			// straight away.
			if (!CancelClosePrompt())
			{
				_currentMode = FormModes.View;
				UnbindControls();
				ResetLabels();
				SetButtonState();
				SetFormState();
				// Reloads the details from the bound line, discarding any values typed but not
				// saved.
				SetDetailsFromRow();
				ParentControl.SetBillingServiceLineManagementEditModeStatus(false);
				ParentControl.OwnedFormClosed();

				// Set the dialog result that will be returned to the show
				ParentForm.DialogResult = _dialogResult;

				// Finally, close the parent form which hosts this UserControl
				ParentForm.Close();
			}
		}

		/// <summary>
		/// Returns true when closing should be cancelled. The user is asked only outside View mode.
		/// In View mode closing is always allowed.
		/// </summary>
		public override bool CancelClosePrompt()
		{
			var cancelClose = false;

			try
			{
				// Example: in Edit mode, answering No returns true and closing is cancelled, while
				// Yes returns false and sets IsFormClosing.
				if (CurrentMode != FormModes.View)
				{
					cancelClose = !(MessageBox.Show("There are still changes that are unsaved. Do you want to continue closing this window?",
							  	"Close Service Lines", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes);

					// We have handled the prompting in the cancel prompt which will special case for the
					// form closing event
					PromptedForClose = true;
					// Records the answer so the parent form's FormClosing handler does not prompt
					// a second time.
					IsFormClosing = !cancelClose;
				}
				else
				{
					IsFormClosing = true;
				}
			}
			catch (Exception ex)
			{
				// Errors are shown and the method returns false, so a failure here lets the close
				// continue.
				if (ex is TortaraException)
				{
					((TortaraException)ex).CallStack.Push("BillingServiceLinesMgmt", "CancelClosePrompt");
				}
				else
				{
					ex = new TortaraException(string.Empty, "BillingServiceLinesMgmt", "CancelClosePrompt", ex);
				}

				Error.Show(ex);
			}

			return cancelClose;
		}

		#endregion

		#endregion

		#region "Helper & Utility functions"

		/// <summary>
		/// Clears the red highlight that validation puts on labels. Only controls whose exact type
		/// is NLabel are reset, and Color.Empty makes them inherit the parent's color.
		/// </summary>
		private void ResetLabels()
		{
			const string METHOD_NAME = "ResetLabels";

			try
			{

				// Only direct children of the detail panel are checked.
				foreach (Control current in pnlDetails.Controls)
				{
					if (current.GetType() == typeof(NLabel))
					{
						current.ForeColor = Color.Empty;
					}
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Fills the totals and the claim, patient and payer labels from the grid rows, or sets
		/// zero totals and blank labels when there are no lines.
		/// </summary>
		private void FillDataLabels()
		{
			const string METHOD_NAME = "FillDataLabels";

			try
			{
				double dollars = 0.0;
				double units = 0.0;

				if (_serviceLines.Count > 0)
				{
					// Totals are claimed amounts and claimed units, not charged ones, summed over
					// the grid rows.
					foreach (DataRow current in grdMain.DataRows)
					{
						// Cell values are converted to double before summing, whatever type the
						// line holds.
						dollars += Convert.ToDouble(current.Cells["ClaimedAmount"].Value);
						units += Convert.ToDouble(current.Cells["ClaimedUnits"].Value);
					}
					//Special rounding because floating point addition has slight imprecision.
					dollars = System.Math.Round(dollars, 2);
					lblTotalDollarsVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(dollars);
					units = System.Math.Round(units, 3);
					// Printed with the current culture and no fixed number of decimals, so 2.5
					// units shows as "2.5".
					lblTotalUnitsVal.Text = units.ToString();
					// The claim, patient and payer labels come from the first row, since all lines
					// belong to one claim.
					lblClaimIdVal.Text = grdMain.DataRows[0].Cells["ClaimId"].Value.ToString();
					lblPatientIdTopVal.Text = grdMain.DataRows[0].Cells["DisplayId"].Value.ToString();
					lblPayerVal.Text = grdMain.DataRows[0].Cells["PayerName"].Value.ToString();
				}
				else
				{
					//Special rounding because floating point addition has slight imprecision.
					dollars = System.Math.Round(dollars, 2);
					// With no lines both totals are 0, formatted the same way as the non-empty
					// case.
					lblTotalDollarsVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(dollars);
					units = System.Math.Round(units, 3);
					lblTotalUnitsVal.Text = units.ToString();
					lblClaimIdVal.Text = "";
					lblPatientIdTopVal.Text = "";
					lblPayerVal.Text = "";
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Replaces the line list with a fresh copy from the service and rebuilds the screen in the
		/// same order as Display. Bindings are cleared when the claim has no lines left.
		/// </summary>
		public override void RefreshScreen()
		{
			const string METHOD_NAME = "RefreshScreen()";

			try
			{
				// Blocks the UI thread until the service returns. The new list replaces the old
				// one, so the old object is no longer used here.
				_serviceLines = Task.Run(() => BillingClaimsWrapper.GetServiceLinesForClaim(MainSDIForm.Server, _claimId)).Result;
				InitForm();
				InitGrid();
				BindGrid();
				SetButtonState();
				FillDataLabels();
				SetDetailsFromRow();
				if (_serviceLines.Count == 0)
				{
					// With no lines left, the bindings on the detail controls are also cleared.
					UnbindControls();
				}
				// Clears any red highlight left by a failed validation.
				ResetLabels();
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Empties the list in place and rebuilds the screen without a service call, leaving blank
		/// details and disabled actions.
		/// </summary>
		public void ClearServiceLines()
		{
			const string METHOD_NAME = "ClearServiceLines()";

			try
			{
				// Empties the current list object in place, and with it any other reference to
				// that same list.
				_serviceLines.Clear();

				InitForm();
				InitGrid();
				BindGrid();
				SetButtonState();
				FillDataLabels();
				SetDetailsFromRow();
				// Always clears bindings here, since the list is now empty.
				UnbindControls();
				
				ResetLabels();
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException dbex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}


		/// <summary>
		/// Re-evaluates the cascade after any diagnosis change. Setting SelectedValue inside
		/// SetCbosEnabled can raise this event again until the combos settle.
		/// </summary>
		private void cboDiagCode_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetCbosEnabled();
		}

		#endregion

		/// <summary>
		/// Detaches the handlers added in code before disposing the components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The detaching below runs only when disposing is true, not when called from a
			// finalizer.
			if (disposing)
			{
				// Only the latest binding source, from the last BindGrid, is detached here.
				_bindingSource.CurrentChanged -= bindingSource_CurrentChanged;
				if (components != null) components.Dispose();
				if (grdMain != null) grdMain.Dispose();

				// The button handlers were attached in InitializeComponent and are removed here.
				btnClose.Click -= btnClose_Click;
				btnEdit.Click -= btnEdit_Click;
				btnDeleteAll.Click -= btnDeleteAll_Click;
				btnDeleteItem.Click -= btnDeleteItem_Click;
				btnSave.Click -= btnSave_Click;

				// Removing a handler that is not attached has no effect, so this is valid in any
				// mode.
				cboDiagCode1.SelectedIndexChanged -= cboDiagCode_SelectedIndexChanged;
				cboDiagCode2.SelectedIndexChanged -= cboDiagCode_SelectedIndexChanged;
				cboDiagCode3.SelectedIndexChanged -= cboDiagCode_SelectedIndexChanged;
				cboDiagCode4.SelectedIndexChanged -= cboDiagCode_SelectedIndexChanged;
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}

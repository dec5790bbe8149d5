/*
 * Shows the activity history of one billing service line and lets the user add a comment or undo a
 * payment, adjustment or transfer. Display takes the calling screen, a claim id and a
 * BatchPaymentRow, binds the grid to that row's ServiceLineEvents list through a BindingSource,
 * and fills the claim and amount labels from the same row. The _currentMode field holds the
 * screen's state: CurrentChanged sets it from the selected event, and the Add Comment and Undo
 * buttons switch to an entry mode that locks the grid. SetFormState and SetButtonState then enable
 * the inputs and buttons to match. Save posts to the server, reloads the event list, passes the
 * changed row back to the calling screen and rebinds. Close notifies the calling screen and then
 * closes the host form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using PureComponents.NicePanel;
using Xceed.Grid;
using Xceed.Utils;
using DataRow = Xceed.Grid.DataRow;

namespace Solsalio.Client
{

  /// <summary>
  /// Summary description for BillingServiceLineActivity.
  /// </summary>
  public class BillingServiceLineActivity : MethCenteredSDIChildDoc, ISolsalioForm
  {
    #region Private Constants

    /// <summary>
    /// Used as the control's Name and as the class tag on every call-stack entry pushed when an
    /// exception is wrapped.
    /// </summary>
    private const string CLASS_NAME = "BillingServiceLineActivity";

    #endregion
    #region Private Variables
    /// <summary>
    /// Holds the calling screen from Display's first argument. Save and Close cast it to
    /// BillingBatchPayments or BillingClaimsJournal, based on ParentControlType.
    /// </summary>
    public object ParentControl;
    /// <summary>
    /// Holds the runtime type name of ParentControl. It is compared with "BillingBatchPayments"
    /// before each cast.
    /// </summary>
    private string ParentControlType;
    private NGroupBox gbServiceLineItems;
    private NLabel lblTotalDollarsVal;
    private NButton btnAddComment;
    /// <summary>
    /// The grid is read-only and bound in BindGrid. Its CurrentRow supplies the type, voided,
    /// amount and balance journal cells that the mode and undo logic read by name.
    /// </summary>
    private NGrid grdMain;
    private System.ComponentModel.IContainer components;
    private DataRow dataRowTemplate1;
    private ColumnManagerRow columnManagerRow1;

    protected System.Data.DataRowView currentRowView;
    /// <summary>
    /// Display sets this to the first visible grid row after binding.
    /// </summary>
    private DataRow currentRow;
    private GroupByRow groupByRow1;
    private NGroupBox gbClaimInformation;
    private NLabel lblPatientIdTop;
    private NLabel lblClaimId;
    private NLabel lblPayer;
    private NLabel lblClaimIdVal;
    private NLabel lblPayerVal;
    private NLabel lblPatientIdTopVal;
    /// <summary>
    /// SetFormState and SetButtonState switch on this value. CurrentChanged, AddComment,
    /// btnUndoPayment_Click, btnSave_Click and btnClose_Click set it.
    /// </summary>
    private FormMode _currentMode;
    /// <summary>
    /// Display reads this from the application object.
    /// </summary>
    private CodeTable _codeTables;
    /// <summary>
    /// Display sets this to Cancel, and Close copies it to the host form's DialogResult.
    /// </summary>
    private DialogResult _dialogResult;
    /// <summary>
    /// BindGrid creates a new BindingSource on each call. Its Current is the selected
    /// ServiceLineEvent, which SetDetailsFromRow, btnSave_Click and SaveComment read.
    /// </summary>
    private BindingSource _bindingSource;
    private List<ServiceLineEvent> _serviceLineEvents;
    private int _claimID;
    /// <summary>
    /// This is the row passed to Display. Its ServiceLineEvents list is the grid's data and is
    /// replaced after each save. An undo changes its Outstanding and Remaining balances, and the
    /// row is handed back to the calling screen.
    /// </summary>
    private BatchPaymentRow _serviceLine;
    private bool _claimSubmitted;
    private NGroupBox gbServiceLineDetails;
    private NLabel lblLastActivity;
    private NLabel lblServiceDate;
    private NLabel lblAdjustments;
    private NLabel lblClmChgUnitsVal;
    private NLabel lblClmChgUnits;
    private NLabel lblPaymentsVal;
    private NLabel lblPayments;
    private NLabel lblClmChgAmountVal;
    private NLabel lblClmChgAmount;
    private NLabel lblLastActivityText;
    private NLabel lblDatesOfServiceVal;
    private NLabel lblTransfersVal;
    private NLabel lblTransfers;
    private NLabel lblAdjustmentsVal;
    private NLabel lblModifierVal;
    private NLabel lblModifier;
    private NLabel lblProcedureCodeVal;
    private NLabel lblProcedureCode;
    private NLabel lblTotalPaymentsVal;
    private NLabel lblTotalPayments;
    private NLabel lblRenderingProviderVal;
    private NLabel lblRenderingProvider;
    private NLabel lblServiceTypeVal;
    private NLabel lblServiceType;
    private NLabel lblServiceVal;
    private NLabel lblService;
    private NPanel npnlMid;
    private NPanel pnlServiceLineDtl;
    private NPanel pnlLayoutTop;
    private NPanel pnlBottomButtons;
    private NButton btnSave;
    private NButton btnClose;
    private NPanel pnlForNice;
    private NNicePanel nNicePnlDtls;
    private NGroupBox gbEventDetails;
    private NGroupBox gbEventComments;
    private NLabel lblCmtDate;
    private NJanusCalendar dteComment;
    private NLabel lblComment;
    private NSimpleTextBox txtComment;
    private NButton btnUndoPayment;
    private NLabel lblAdjustmentReason;
    /// <summary>
    /// InitForm fills this from the undo-payment adjustment reason code table. UndoPayment sends
    /// its SelectedValue as the reason id.
    /// </summary>
    private NStandardCombo cboAdjustmentReason;
    /// <summary>
    /// This read-only box shows the DetailsDesc of the current event.
    /// </summary>
    private RichTextBox nstbEventDetailsRTFText;
    private NLabel lblServiceLineIdVal;
    private NLabel lblServiceLineId;
    private NLabel lblTotalTransfersVal;
    private NLabel lblTotalTransfers;
    private NLabel lblTotalAdjustmentsVal;
    private NLabel lblTotalAdjustments;
    /// <summary>
    /// InitForm sets this on each call and uses it to bind the reason combo.
    /// </summary>
    private CodeTable ctCodeTables;
    private string _icdVersion = string.Empty;
    /// <summary>
    /// UndoPayment sets this. It is false when the server reports that the transaction was already
    /// voided, and btnSave_Click adds the amount back to the balances only when it is true.
    /// </summary>
    private bool _undoPaymentApplied;

    /// <summary>
    /// Both state switches use these values. newMode has no case in SetFormState or SetButtonState,
    /// so in that mode neither method changes anything.
    /// </summary>
    public enum FormMode
    {
      /// <summary>
      /// btnClose_Click compares the mode with the literal 0, so this value must stay 0.
      /// </summary>
      noneMode = 0,
      onPaymentRowMode = 1,
      newMode = 2,
      newCommentMode = 3,
      unDoPaymentMode = 4,
      editMode = 5
    }
    #endregion
    #region Constructors

    /// <summary>
    /// Only the controls are built here. All data loading happens in Display.
    /// </summary>
    public BillingServiceLineActivity()
    {

      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }
    #endregion
    #region Private void InitializeComponent

    /// <summary>
    /// Builds the control tree. pnlMain docks the claim information panel and the service line
    /// details panel at the top, the middle panel as fill and the button row at the bottom. The
    /// middle panel holds the event grid above the NicePanel, which contains the event details and
    /// comment inputs. Layout is suspended while controls are added and resumed at the end.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
      PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
      PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
      PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
      PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
      PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
      PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
      this.gbServiceLineItems = new Tortara.Framework.Controls.NGroupBox();      
      this.lblTotalDollarsVal = new Tortara.Framework.Controls.NLabel();
      this.grdMain = new Tortara.Framework.Controls.NGrid();
      this.dataRowTemplate1 = new Xceed.Grid.DataRow();
      this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
      this.groupByRow1 = new Xceed.Grid.GroupByRow();
      this.btnAddComment = new Tortara.Framework.Controls.NButton();
      this.gbClaimInformation = new Tortara.Framework.Controls.NGroupBox();      
      this.lblPayerVal = new Tortara.Framework.Controls.NLabel();
      this.lblPatientIdTopVal = new Tortara.Framework.Controls.NLabel();
      this.lblClaimIdVal = new Tortara.Framework.Controls.NLabel();
      this.lblPayer = new Tortara.Framework.Controls.NLabel();
      this.lblPatientIdTop = new Tortara.Framework.Controls.NLabel();
      this.lblClaimId = new Tortara.Framework.Controls.NLabel();
      this.gbServiceLineDetails = new Tortara.Framework.Controls.NGroupBox();      
      this.lblTotalTransfersVal = new Tortara.Framework.Controls.NLabel();
      this.lblTotalTransfers = new Tortara.Framework.Controls.NLabel();
      this.lblTotalAdjustmentsVal = new Tortara.Framework.Controls.NLabel();
      this.lblTotalAdjustments = new Tortara.Framework.Controls.NLabel();
      this.lblServiceLineIdVal = new Tortara.Framework.Controls.NLabel();
      this.lblServiceLineId = new Tortara.Framework.Controls.NLabel();
      this.lblModifierVal = new Tortara.Framework.Controls.NLabel();
      this.lblModifier = new Tortara.Framework.Controls.NLabel();
      this.lblProcedureCodeVal = new Tortara.Framework.Controls.NLabel();
      this.lblProcedureCode = new Tortara.Framework.Controls.NLabel();
      this.lblTotalPaymentsVal = new Tortara.Framework.Controls.NLabel();
      this.lblTotalPayments = new Tortara.Framework.Controls.NLabel();
      this.lblRenderingProviderVal = new Tortara.Framework.Controls.NLabel();
      this.lblRenderingProvider = new Tortara.Framework.Controls.NLabel();
      this.lblServiceTypeVal = new Tortara.Framework.Controls.NLabel();
      this.lblServiceType = new Tortara.Framework.Controls.NLabel();
      this.lblServiceVal = new Tortara.Framework.Controls.NLabel();
      this.lblService = new Tortara.Framework.Controls.NLabel();
      this.lblTransfersVal = new Tortara.Framework.Controls.NLabel();
      this.lblTransfers = new Tortara.Framework.Controls.NLabel();
      this.lblAdjustmentsVal = new Tortara.Framework.Controls.NLabel();
      this.lblAdjustments = new Tortara.Framework.Controls.NLabel();
      this.lblClmChgUnitsVal = new Tortara.Framework.Controls.NLabel();
      this.lblClmChgUnits = new Tortara.Framework.Controls.NLabel();
      this.lblPaymentsVal = new Tortara.Framework.Controls.NLabel();
      this.lblPayments = new Tortara.Framework.Controls.NLabel();
      this.lblClmChgAmountVal = new Tortara.Framework.Controls.NLabel();
      this.lblClmChgAmount = new Tortara.Framework.Controls.NLabel();
      this.lblLastActivityText = new Tortara.Framework.Controls.NLabel();
      this.lblDatesOfServiceVal = new Tortara.Framework.Controls.NLabel();
      this.lblLastActivity = new Tortara.Framework.Controls.NLabel();
      this.lblServiceDate = new Tortara.Framework.Controls.NLabel();
      this.pnlLayoutTop = new Tortara.Framework.Controls.NPanel();
      this.pnlServiceLineDtl = new Tortara.Framework.Controls.NPanel();
      this.npnlMid = new Tortara.Framework.Controls.NPanel();
      this.pnlForNice = new Tortara.Framework.Controls.NPanel();
      this.nNicePnlDtls = new Tortara.Framework.Controls.NNicePanel();
      this.gbEventComments = new Tortara.Framework.Controls.NGroupBox();
      this.lblAdjustmentReason = new Tortara.Framework.Controls.NLabel();
      this.cboAdjustmentReason = new Tortara.Framework.Controls.NStandardCombo();
      this.txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
      this.lblComment = new Tortara.Framework.Controls.NLabel();
      this.lblCmtDate = new Tortara.Framework.Controls.NLabel();
      this.dteComment = new Tortara.Framework.Controls.NJanusCalendar();
      this.gbEventDetails = new Tortara.Framework.Controls.NGroupBox();
      this.nstbEventDetailsRTFText = new System.Windows.Forms.RichTextBox();
      this.pnlBottomButtons = new Tortara.Framework.Controls.NPanel();
      this.btnUndoPayment = new Tortara.Framework.Controls.NButton();
      this.btnSave = new Tortara.Framework.Controls.NButton();
      this.btnClose = new Tortara.Framework.Controls.NButton();
      this.pnlMain.SuspendLayout();
      this.gbServiceLineItems.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
      this.gbClaimInformation.SuspendLayout();
      this.gbServiceLineDetails.SuspendLayout();
      this.pnlLayoutTop.SuspendLayout();
      this.pnlServiceLineDtl.SuspendLayout();
      this.npnlMid.SuspendLayout();
      this.pnlForNice.SuspendLayout();
      this.nNicePnlDtls.SuspendLayout();
      this.gbEventComments.SuspendLayout();
      this.gbEventDetails.SuspendLayout();
      this.pnlBottomButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlLeftSizable
      // 
      this.pnlLeftSizable.Size = new System.Drawing.Size(0, 598);
      // 
      // pnlRightSizable
      // 
      this.pnlRightSizable.Location = new System.Drawing.Point(786, 1);
      this.pnlRightSizable.Size = new System.Drawing.Size(0, 598);
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.pnlBottomButtons);
      this.pnlMain.Controls.Add(this.npnlMid);
      this.pnlMain.Controls.Add(this.pnlServiceLineDtl);
      this.pnlMain.Controls.Add(this.pnlLayoutTop);
      this.pnlMain.Location = new System.Drawing.Point(0, 1);
      this.pnlMain.Size = new System.Drawing.Size(786, 598);
      // 
      // pnlTopSizable
      // 
      this.pnlTopSizable.Size = new System.Drawing.Size(784, 1);
      // 
      // pnlBottomSizable
      // 
      this.pnlBottomSizable.Location = new System.Drawing.Point(0, 599);
      this.pnlBottomSizable.Size = new System.Drawing.Size(784, 1);
      // 
      // gbServiceLineItems
      // 
      this.gbServiceLineItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right));
      this.gbServiceLineItems.AssociatedLabel = null;
      this.gbServiceLineItems.CanGrowHorizontally = false;
      this.gbServiceLineItems.CanGrowVertically = false;
      this.gbServiceLineItems.Controls.Add(this.lblTotalDollarsVal);
      this.gbServiceLineItems.Controls.Add(this.grdMain);
      this.gbServiceLineItems.FixedHeight = 0D;
      this.gbServiceLineItems.FixedWidth = 0D;
      this.gbServiceLineItems.HeightFactor = 1D;
      this.gbServiceLineItems.Location = new System.Drawing.Point(5, 5);
      this.gbServiceLineItems.Name = "gbServiceLineItems";
      this.gbServiceLineItems.Required = false;
      this.gbServiceLineItems.Size = new System.Drawing.Size(774, 77);
      this.gbServiceLineItems.TabIndex = 13;
      this.gbServiceLineItems.TabStop = false;
      this.gbServiceLineItems.Text = "Service Line Items";
      this.gbServiceLineItems.WidthFactor = 1D;
      // 
      // lblTotalDollarsVal
      // 
      this.lblTotalDollarsVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
      this.lblTotalDollarsVal.AssociatedLabel = null;
      this.lblTotalDollarsVal.AutoSize = true;
      this.lblTotalDollarsVal.ForeColor = System.Drawing.Color.Blue;
      this.lblTotalDollarsVal.IsDataLabel = true;
      this.lblTotalDollarsVal.Location = new System.Drawing.Point(341, 30);
      this.lblTotalDollarsVal.Name = "lblTotalDollarsVal";
      this.lblTotalDollarsVal.Required = false;
      this.lblTotalDollarsVal.Size = new System.Drawing.Size(0, 13);
      this.lblTotalDollarsVal.TabIndex = 15;
      // 
      // grdMain
      // 
      this.grdMain.AllowCellNavigation = false;
      this.grdMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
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
      this.grdMain.Size = new System.Drawing.Size(755, 54);
      this.grdMain.TabIndex = 0;
      this.grdMain.UIStyle = Xceed.UI.UIStyle.Office2013;
      // 
      // btnAddComment
      // 
      this.btnAddComment.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.btnAddComment.AssociatedLabel = null;
      this.btnAddComment.AssociatedMenuName = null;
      this.btnAddComment.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.New;
      this.btnAddComment.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnAddComment.Location = new System.Drawing.Point(10, 6);
      this.btnAddComment.Name = "btnAddComment";
      this.btnAddComment.Required = false;
      this.btnAddComment.Size = new System.Drawing.Size(90, 23);
      this.btnAddComment.TabIndex = 4;
      this.btnAddComment.Text = "Add Comment";
      this.btnAddComment.UseVisualStyleBackColor = true;
      this.btnAddComment.Click += new System.EventHandler(this.btnAddComment_Click);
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
      this.gbClaimInformation.Location = new System.Drawing.Point(4, 3);
      this.gbClaimInformation.Name = "gbClaimInformation";
      this.gbClaimInformation.Required = false;
      this.gbClaimInformation.Size = new System.Drawing.Size(774, 40);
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
      this.lblPayerVal.Location = new System.Drawing.Point(511, 16);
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
      this.lblPatientIdTopVal.Location = new System.Drawing.Point(309, 16);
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
      this.lblPayer.Location = new System.Drawing.Point(468, 16);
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
      this.lblPatientIdTop.Location = new System.Drawing.Point(246, 16);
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
      // gbServiceLineDetails
      // 
      this.gbServiceLineDetails.AssociatedLabel = null;
      this.gbServiceLineDetails.CanGrowHorizontally = false;
      this.gbServiceLineDetails.CanGrowVertically = false;
      this.gbServiceLineDetails.Controls.Add(this.lblTotalTransfersVal);
      this.gbServiceLineDetails.Controls.Add(this.lblTotalTransfers);
      this.gbServiceLineDetails.Controls.Add(this.lblTotalAdjustmentsVal);
      this.gbServiceLineDetails.Controls.Add(this.lblTotalAdjustments);
      this.gbServiceLineDetails.Controls.Add(this.lblServiceLineIdVal);
      this.gbServiceLineDetails.Controls.Add(this.lblServiceLineId);
      this.gbServiceLineDetails.Controls.Add(this.lblModifierVal);
      this.gbServiceLineDetails.Controls.Add(this.lblModifier);
      this.gbServiceLineDetails.Controls.Add(this.lblProcedureCodeVal);
      this.gbServiceLineDetails.Controls.Add(this.lblProcedureCode);
      this.gbServiceLineDetails.Controls.Add(this.lblTotalPaymentsVal);
      this.gbServiceLineDetails.Controls.Add(this.lblTotalPayments);
      this.gbServiceLineDetails.Controls.Add(this.lblRenderingProviderVal);
      this.gbServiceLineDetails.Controls.Add(this.lblRenderingProvider);
      this.gbServiceLineDetails.Controls.Add(this.lblServiceTypeVal);
      this.gbServiceLineDetails.Controls.Add(this.lblServiceType);
      this.gbServiceLineDetails.Controls.Add(this.lblServiceVal);
      this.gbServiceLineDetails.Controls.Add(this.lblService);
      this.gbServiceLineDetails.Controls.Add(this.lblTransfersVal);
      this.gbServiceLineDetails.Controls.Add(this.lblTransfers);
      this.gbServiceLineDetails.Controls.Add(this.lblAdjustmentsVal);
      this.gbServiceLineDetails.Controls.Add(this.lblAdjustments);
      this.gbServiceLineDetails.Controls.Add(this.lblClmChgUnitsVal);
      this.gbServiceLineDetails.Controls.Add(this.lblClmChgUnits);
      this.gbServiceLineDetails.Controls.Add(this.lblPaymentsVal);
      this.gbServiceLineDetails.Controls.Add(this.lblPayments);
      this.gbServiceLineDetails.Controls.Add(this.lblClmChgAmountVal);
      this.gbServiceLineDetails.Controls.Add(this.lblClmChgAmount);
      this.gbServiceLineDetails.Controls.Add(this.lblLastActivityText);
      this.gbServiceLineDetails.Controls.Add(this.lblDatesOfServiceVal);
      this.gbServiceLineDetails.Controls.Add(this.lblLastActivity);
      this.gbServiceLineDetails.Controls.Add(this.lblServiceDate);
      this.gbServiceLineDetails.FixedHeight = 0D;
      this.gbServiceLineDetails.FixedWidth = 0D;
      this.gbServiceLineDetails.HeightFactor = 1D;
      this.gbServiceLineDetails.Location = new System.Drawing.Point(4, 6);
      this.gbServiceLineDetails.Name = "gbServiceLineDetails";
      this.gbServiceLineDetails.Required = false;
      this.gbServiceLineDetails.Size = new System.Drawing.Size(774, 163);
      this.gbServiceLineDetails.TabIndex = 21;
      this.gbServiceLineDetails.TabStop = false;
      this.gbServiceLineDetails.Text = "Service Line Details";
      this.gbServiceLineDetails.WidthFactor = 1D;
      // 
      // lblTotalTransfersVal
      // 
      this.lblTotalTransfersVal.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblTotalTransfersVal.AssociatedLabel = null;
      this.lblTotalTransfersVal.AutoSize = true;
      this.lblTotalTransfersVal.IsDataLabel = false;
      this.lblTotalTransfersVal.Location = new System.Drawing.Point(584, 136);
      this.lblTotalTransfersVal.Name = "lblTotalTransfersVal";
      this.lblTotalTransfersVal.Required = false;
      this.lblTotalTransfersVal.Size = new System.Drawing.Size(27, 13);
      this.lblTotalTransfersVal.TabIndex = 37;
      this.lblTotalTransfersVal.Text = "N/A";
      // 
      // lblTotalTransfers
      // 
      this.lblTotalTransfers.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblTotalTransfers.AssociatedLabel = null;
      this.lblTotalTransfers.AutoSize = true;
      this.lblTotalTransfers.IsDataLabel = false;
      this.lblTotalTransfers.Location = new System.Drawing.Point(430, 136);
      this.lblTotalTransfers.Name = "lblTotalTransfers";
      this.lblTotalTransfers.Required = false;
      this.lblTotalTransfers.Size = new System.Drawing.Size(81, 13);
      this.lblTotalTransfers.TabIndex = 36;
      this.lblTotalTransfers.Text = "Total Transfers:";
      // 
      // lblTotalAdjustmentsVal
      // 
      this.lblTotalAdjustmentsVal.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblTotalAdjustmentsVal.AssociatedLabel = null;
      this.lblTotalAdjustmentsVal.AutoSize = true;
      this.lblTotalAdjustmentsVal.IsDataLabel = false;
      this.lblTotalAdjustmentsVal.Location = new System.Drawing.Point(584, 119);
      this.lblTotalAdjustmentsVal.Name = "lblTotalAdjustmentsVal";
      this.lblTotalAdjustmentsVal.Required = false;
      this.lblTotalAdjustmentsVal.Size = new System.Drawing.Size(27, 13);
      this.lblTotalAdjustmentsVal.TabIndex = 35;
      this.lblTotalAdjustmentsVal.Text = "N/A";
      // 
      // lblTotalAdjustments
      // 
      this.lblTotalAdjustments.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblTotalAdjustments.AssociatedLabel = null;
      this.lblTotalAdjustments.AutoSize = true;
      this.lblTotalAdjustments.IsDataLabel = false;
      this.lblTotalAdjustments.Location = new System.Drawing.Point(430, 119);
      this.lblTotalAdjustments.Name = "lblTotalAdjustments";
      this.lblTotalAdjustments.Required = false;
      this.lblTotalAdjustments.Size = new System.Drawing.Size(94, 13);
      this.lblTotalAdjustments.TabIndex = 34;
      this.lblTotalAdjustments.Text = "Total Adjustments:";
      // 
      // lblServiceLineIdVal
      // 
      this.lblServiceLineIdVal.AssociatedLabel = null;
      this.lblServiceLineIdVal.AutoSize = true;
      this.lblServiceLineIdVal.IsDataLabel = false;
      this.lblServiceLineIdVal.Location = new System.Drawing.Point(120, 17);
      this.lblServiceLineIdVal.Name = "lblServiceLineIdVal";
      this.lblServiceLineIdVal.Required = false;
      this.lblServiceLineIdVal.Size = new System.Drawing.Size(27, 13);
      this.lblServiceLineIdVal.TabIndex = 33;
      this.lblServiceLineIdVal.Text = "N/A";
      // 
      // lblServiceLineId
      // 
      this.lblServiceLineId.AssociatedLabel = null;
      this.lblServiceLineId.AutoSize = true;
      this.lblServiceLineId.IsDataLabel = false;
      this.lblServiceLineId.Location = new System.Drawing.Point(12, 17);
      this.lblServiceLineId.Name = "lblServiceLineId";
      this.lblServiceLineId.Required = false;
      this.lblServiceLineId.Size = new System.Drawing.Size(83, 13);
      this.lblServiceLineId.TabIndex = 32;
      this.lblServiceLineId.Text = "Service Line ID:";
      // 
      // lblModifierVal
      // 
      this.lblModifierVal.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblModifierVal.AssociatedLabel = null;
      this.lblModifierVal.AutoSize = true;
      this.lblModifierVal.IsDataLabel = false;
      this.lblModifierVal.Location = new System.Drawing.Point(120, 136);
      this.lblModifierVal.Name = "lblModifierVal";
      this.lblModifierVal.Required = false;
      this.lblModifierVal.Size = new System.Drawing.Size(27, 13);
      this.lblModifierVal.TabIndex = 31;
      this.lblModifierVal.Text = "N/A";
      // 
      // lblModifier
      // 
      this.lblModifier.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblModifier.AssociatedLabel = null;
      this.lblModifier.AutoSize = true;
      this.lblModifier.IsDataLabel = false;
      this.lblModifier.Location = new System.Drawing.Point(12, 136);
      this.lblModifier.Name = "lblModifier";
      this.lblModifier.Required = false;
      this.lblModifier.Size = new System.Drawing.Size(47, 13);
      this.lblModifier.TabIndex = 30;
      this.lblModifier.Text = "Modifier:";
      // 
      // lblProcedureCodeVal
      // 
      this.lblProcedureCodeVal.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblProcedureCodeVal.AssociatedLabel = null;
      this.lblProcedureCodeVal.AutoSize = true;
      this.lblProcedureCodeVal.IsDataLabel = false;
      this.lblProcedureCodeVal.Location = new System.Drawing.Point(120, 119);
      this.lblProcedureCodeVal.Name = "lblProcedureCodeVal";
      this.lblProcedureCodeVal.Required = false;
      this.lblProcedureCodeVal.Size = new System.Drawing.Size(27, 13);
      this.lblProcedureCodeVal.TabIndex = 29;
      this.lblProcedureCodeVal.Text = "N/A";
      // 
      // lblProcedureCode
      // 
      this.lblProcedureCode.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblProcedureCode.AssociatedLabel = null;
      this.lblProcedureCode.AutoSize = true;
      this.lblProcedureCode.IsDataLabel = false;
      this.lblProcedureCode.Location = new System.Drawing.Point(12, 119);
      this.lblProcedureCode.Name = "lblProcedureCode";
      this.lblProcedureCode.Required = false;
      this.lblProcedureCode.Size = new System.Drawing.Size(87, 13);
      this.lblProcedureCode.TabIndex = 28;
      this.lblProcedureCode.Text = "Procedure Code:";
      // 
      // lblTotalPaymentsVal
      // 
      this.lblTotalPaymentsVal.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblTotalPaymentsVal.AssociatedLabel = null;
      this.lblTotalPaymentsVal.AutoSize = true;
      this.lblTotalPaymentsVal.IsDataLabel = false;
      this.lblTotalPaymentsVal.Location = new System.Drawing.Point(584, 102);
      this.lblTotalPaymentsVal.Name = "lblTotalPaymentsVal";
      this.lblTotalPaymentsVal.Required = false;
      this.lblTotalPaymentsVal.Size = new System.Drawing.Size(27, 13);
      this.lblTotalPaymentsVal.TabIndex = 27;
      this.lblTotalPaymentsVal.Text = "N/A";
      // 
      // lblTotalPayments
      // 
      this.lblTotalPayments.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblTotalPayments.AssociatedLabel = null;
      this.lblTotalPayments.AutoSize = true;
      this.lblTotalPayments.IsDataLabel = false;
      this.lblTotalPayments.Location = new System.Drawing.Point(430, 102);
      this.lblTotalPayments.Name = "lblTotalPayments";
      this.lblTotalPayments.Required = false;
      this.lblTotalPayments.Size = new System.Drawing.Size(83, 13);
      this.lblTotalPayments.TabIndex = 26;
      this.lblTotalPayments.Text = "Total Payments:";
      // 
      // lblRenderingProviderVal
      // 
      this.lblRenderingProviderVal.AssociatedLabel = null;
      this.lblRenderingProviderVal.AutoSize = true;
      this.lblRenderingProviderVal.IsDataLabel = false;
      this.lblRenderingProviderVal.Location = new System.Drawing.Point(120, 103);
      this.lblRenderingProviderVal.Name = "lblRenderingProviderVal";
      this.lblRenderingProviderVal.Required = false;
      this.lblRenderingProviderVal.Size = new System.Drawing.Size(27, 13);
      this.lblRenderingProviderVal.TabIndex = 25;
      this.lblRenderingProviderVal.Text = "N/A";
      // 
      // lblRenderingProvider
      // 
      this.lblRenderingProvider.AssociatedLabel = null;
      this.lblRenderingProvider.AutoSize = true;
      this.lblRenderingProvider.IsDataLabel = false;
      this.lblRenderingProvider.Location = new System.Drawing.Point(12, 103);
      this.lblRenderingProvider.Name = "lblRenderingProvider";
      this.lblRenderingProvider.Required = false;
      this.lblRenderingProvider.Size = new System.Drawing.Size(101, 13);
      this.lblRenderingProvider.TabIndex = 24;
      this.lblRenderingProvider.Text = "Rendering Provider:";
      // 
      // lblServiceTypeVal
      // 
      this.lblServiceTypeVal.AssociatedLabel = null;
      this.lblServiceTypeVal.AutoSize = true;
      this.lblServiceTypeVal.IsDataLabel = false;
      this.lblServiceTypeVal.Location = new System.Drawing.Point(120, 86);
      this.lblServiceTypeVal.Name = "lblServiceTypeVal";
      this.lblServiceTypeVal.Required = false;
      this.lblServiceTypeVal.Size = new System.Drawing.Size(27, 13);
      this.lblServiceTypeVal.TabIndex = 23;
      this.lblServiceTypeVal.Text = "N/A";
      // 
      // lblServiceType
      // 
      this.lblServiceType.AssociatedLabel = null;
      this.lblServiceType.AutoSize = true;
      this.lblServiceType.IsDataLabel = false;
      this.lblServiceType.Location = new System.Drawing.Point(12, 86);
      this.lblServiceType.Name = "lblServiceType";
      this.lblServiceType.Required = false;
      this.lblServiceType.Size = new System.Drawing.Size(73, 13);
      this.lblServiceType.TabIndex = 22;
      this.lblServiceType.Text = "Service Type:";
      // 
      // lblServiceVal
      // 
      this.lblServiceVal.AssociatedLabel = null;
      this.lblServiceVal.AutoSize = true;
      this.lblServiceVal.IsDataLabel = false;
      this.lblServiceVal.Location = new System.Drawing.Point(120, 69);
      this.lblServiceVal.Name = "lblServiceVal";
      this.lblServiceVal.Required = false;
      this.lblServiceVal.Size = new System.Drawing.Size(27, 13);
      this.lblServiceVal.TabIndex = 21;
      this.lblServiceVal.Text = "N/A";
      // 
      // lblService
      // 
      this.lblService.AssociatedLabel = null;
      this.lblService.AutoSize = true;
      this.lblService.IsDataLabel = false;
      this.lblService.Location = new System.Drawing.Point(12, 69);
      this.lblService.Name = "lblService";
      this.lblService.Required = false;
      this.lblService.Size = new System.Drawing.Size(46, 13);
      this.lblService.TabIndex = 20;
      this.lblService.Text = "Service:";
      // 
      // lblTransfersVal
      // 
      this.lblTransfersVal.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblTransfersVal.AssociatedLabel = null;
      this.lblTransfersVal.AutoSize = true;
      this.lblTransfersVal.IsDataLabel = false;
      this.lblTransfersVal.Location = new System.Drawing.Point(584, 85);
      this.lblTransfersVal.Name = "lblTransfersVal";
      this.lblTransfersVal.Required = false;
      this.lblTransfersVal.Size = new System.Drawing.Size(27, 13);
      this.lblTransfersVal.TabIndex = 19;
      this.lblTransfersVal.Text = "N/A";
      // 
      // lblTransfers
      // 
      this.lblTransfers.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblTransfers.AssociatedLabel = null;
      this.lblTransfers.AutoSize = true;
      this.lblTransfers.IsDataLabel = false;
      this.lblTransfers.Location = new System.Drawing.Point(430, 85);
      this.lblTransfers.Name = "lblTransfers";
      this.lblTransfers.Required = false;
      this.lblTransfers.Size = new System.Drawing.Size(88, 13);
      this.lblTransfers.TabIndex = 18;
      this.lblTransfers.Text = "Saved Transfers:";
      // 
      // lblAdjustmentsVal
      // 
      this.lblAdjustmentsVal.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblAdjustmentsVal.AssociatedLabel = null;
      this.lblAdjustmentsVal.AutoSize = true;
      this.lblAdjustmentsVal.IsDataLabel = false;
      this.lblAdjustmentsVal.Location = new System.Drawing.Point(584, 68);
      this.lblAdjustmentsVal.Name = "lblAdjustmentsVal";
      this.lblAdjustmentsVal.Required = false;
      this.lblAdjustmentsVal.Size = new System.Drawing.Size(27, 13);
      this.lblAdjustmentsVal.TabIndex = 17;
      this.lblAdjustmentsVal.Text = "N/A";
      // 
      // lblAdjustments
      // 
      this.lblAdjustments.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblAdjustments.AssociatedLabel = null;
      this.lblAdjustments.AutoSize = true;
      this.lblAdjustments.IsDataLabel = false;
      this.lblAdjustments.Location = new System.Drawing.Point(430, 68);
      this.lblAdjustments.Name = "lblAdjustments";
      this.lblAdjustments.Required = false;
      this.lblAdjustments.Size = new System.Drawing.Size(101, 13);
      this.lblAdjustments.TabIndex = 16;
      this.lblAdjustments.Text = "Saved Adjustments:";
      // 
      // lblClmChgUnitsVal
      // 
      this.lblClmChgUnitsVal.AssociatedLabel = null;
      this.lblClmChgUnitsVal.AutoSize = true;
      this.lblClmChgUnitsVal.IsDataLabel = false;
      this.lblClmChgUnitsVal.Location = new System.Drawing.Point(584, 34);
      this.lblClmChgUnitsVal.Name = "lblClmChgUnitsVal";
      this.lblClmChgUnitsVal.Required = false;
      this.lblClmChgUnitsVal.Size = new System.Drawing.Size(27, 13);
      this.lblClmChgUnitsVal.TabIndex = 13;
      this.lblClmChgUnitsVal.Text = "N/A";
      // 
      // lblClmChgUnits
      // 
      this.lblClmChgUnits.AssociatedLabel = null;
      this.lblClmChgUnits.AutoSize = true;
      this.lblClmChgUnits.IsDataLabel = false;
      this.lblClmChgUnits.Location = new System.Drawing.Point(430, 34);
      this.lblClmChgUnits.Name = "lblClmChgUnits";
      this.lblClmChgUnits.Required = false;
      this.lblClmChgUnits.Size = new System.Drawing.Size(125, 13);
      this.lblClmChgUnits.TabIndex = 12;
      this.lblClmChgUnits.Text = "Claimed / Charged Units:";
      // 
      // lblPaymentsVal
      // 
      this.lblPaymentsVal.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblPaymentsVal.AssociatedLabel = null;
      this.lblPaymentsVal.AutoSize = true;
      this.lblPaymentsVal.IsDataLabel = false;
      this.lblPaymentsVal.Location = new System.Drawing.Point(584, 51);
      this.lblPaymentsVal.Name = "lblPaymentsVal";
      this.lblPaymentsVal.Required = false;
      this.lblPaymentsVal.Size = new System.Drawing.Size(27, 13);
      this.lblPaymentsVal.TabIndex = 11;
      this.lblPaymentsVal.Text = "N/A";
      // 
      // lblPayments
      // 
      this.lblPayments.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblPayments.AssociatedLabel = null;
      this.lblPayments.AutoSize = true;
      this.lblPayments.IsDataLabel = false;
      this.lblPayments.Location = new System.Drawing.Point(430, 51);
      this.lblPayments.Name = "lblPayments";
      this.lblPayments.Required = false;
      this.lblPayments.Size = new System.Drawing.Size(90, 13);
      this.lblPayments.TabIndex = 10;
      this.lblPayments.Text = "Saved Payments:";
      // 
      // lblClmChgAmountVal
      // 
      this.lblClmChgAmountVal.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblClmChgAmountVal.AssociatedLabel = null;
      this.lblClmChgAmountVal.AutoSize = true;
      this.lblClmChgAmountVal.IsDataLabel = false;
      this.lblClmChgAmountVal.Location = new System.Drawing.Point(584, 17);
      this.lblClmChgAmountVal.Name = "lblClmChgAmountVal";
      this.lblClmChgAmountVal.Required = false;
      this.lblClmChgAmountVal.Size = new System.Drawing.Size(27, 13);
      this.lblClmChgAmountVal.TabIndex = 5;
      this.lblClmChgAmountVal.Text = "N/A";
      // 
      // lblClmChgAmount
      // 
      this.lblClmChgAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.lblClmChgAmount.AssociatedLabel = null;
      this.lblClmChgAmount.AutoSize = true;
      this.lblClmChgAmount.IsDataLabel = false;
      this.lblClmChgAmount.Location = new System.Drawing.Point(430, 17);
      this.lblClmChgAmount.Name = "lblClmChgAmount";
      this.lblClmChgAmount.Required = false;
      this.lblClmChgAmount.Size = new System.Drawing.Size(137, 13);
      this.lblClmChgAmount.TabIndex = 4;
      this.lblClmChgAmount.Text = "Claimed / Charged Amount:";
      // 
      // lblLastActivityText
      // 
      this.lblLastActivityText.AssociatedLabel = null;
      this.lblLastActivityText.AutoSize = true;
      this.lblLastActivityText.IsDataLabel = false;
      this.lblLastActivityText.Location = new System.Drawing.Point(120, 52);
      this.lblLastActivityText.Name = "lblLastActivityText";
      this.lblLastActivityText.Required = false;
      this.lblLastActivityText.Size = new System.Drawing.Size(27, 13);
      this.lblLastActivityText.TabIndex = 3;
      this.lblLastActivityText.Text = "N/A";
      // 
      // lblDatesOfServiceVal
      // 
      this.lblDatesOfServiceVal.AssociatedLabel = null;
      this.lblDatesOfServiceVal.AutoSize = true;
      this.lblDatesOfServiceVal.IsDataLabel = false;
      this.lblDatesOfServiceVal.Location = new System.Drawing.Point(120, 35);
      this.lblDatesOfServiceVal.Name = "lblDatesOfServiceVal";
      this.lblDatesOfServiceVal.Required = false;
      this.lblDatesOfServiceVal.Size = new System.Drawing.Size(27, 13);
      this.lblDatesOfServiceVal.TabIndex = 2;
      this.lblDatesOfServiceVal.Text = "N/A";
      // 
      // lblLastActivity
      // 
      this.lblLastActivity.AssociatedLabel = null;
      this.lblLastActivity.AutoSize = true;
      this.lblLastActivity.IsDataLabel = false;
      this.lblLastActivity.Location = new System.Drawing.Point(12, 52);
      this.lblLastActivity.Name = "lblLastActivity";
      this.lblLastActivity.Required = false;
      this.lblLastActivity.Size = new System.Drawing.Size(68, 17);
      this.lblLastActivity.TabIndex = 1;
      this.lblLastActivity.Text = "Last Activity:";
      this.lblLastActivity.UseCompatibleTextRendering = true;
      // 
      // lblServiceDate
      // 
      this.lblServiceDate.AssociatedLabel = null;
      this.lblServiceDate.AutoSize = true;
      this.lblServiceDate.IsDataLabel = false;
      this.lblServiceDate.Location = new System.Drawing.Point(12, 35);
      this.lblServiceDate.Name = "lblServiceDate";
      this.lblServiceDate.Required = false;
      this.lblServiceDate.Size = new System.Drawing.Size(95, 13);
      this.lblServiceDate.TabIndex = 0;
      this.lblServiceDate.Text = "Date(s) of Service:";
      // 
      // pnlLayoutTop
      // 
      this.pnlLayoutTop.AssociatedLabel = null;
      this.pnlLayoutTop.BackColor = System.Drawing.Color.Transparent;
      this.pnlLayoutTop.CanGrowHorizontally = false;
      this.pnlLayoutTop.CanGrowVertically = false;
      this.pnlLayoutTop.Controls.Add(this.gbClaimInformation);
      this.pnlLayoutTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlLayoutTop.FixedHeight = 0D;
      this.pnlLayoutTop.FixedWidth = 0D;
      this.pnlLayoutTop.HeightFactor = 1D;
      this.pnlLayoutTop.Location = new System.Drawing.Point(0, 0);
      this.pnlLayoutTop.Name = "pnlLayoutTop";
      this.pnlLayoutTop.Required = false;
      this.pnlLayoutTop.Size = new System.Drawing.Size(784, 53);
      this.pnlLayoutTop.TabIndex = 22;
      this.pnlLayoutTop.WidthFactor = 1D;
      // 
      // pnlServiceLineDtl
      // 
      this.pnlServiceLineDtl.AssociatedLabel = null;
      this.pnlServiceLineDtl.BackColor = System.Drawing.Color.Transparent;
      this.pnlServiceLineDtl.CanGrowHorizontally = false;
      this.pnlServiceLineDtl.CanGrowVertically = false;
      this.pnlServiceLineDtl.Controls.Add(this.gbServiceLineDetails);
      this.pnlServiceLineDtl.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlServiceLineDtl.FixedHeight = 0D;
      this.pnlServiceLineDtl.FixedWidth = 0D;
      this.pnlServiceLineDtl.HeightFactor = 1D;
      this.pnlServiceLineDtl.Location = new System.Drawing.Point(0, 53);
      this.pnlServiceLineDtl.Name = "pnlServiceLineDtl";
      this.pnlServiceLineDtl.Required = false;
      this.pnlServiceLineDtl.Size = new System.Drawing.Size(784, 174);
      this.pnlServiceLineDtl.TabIndex = 23;
      this.pnlServiceLineDtl.WidthFactor = 1D;
      // 
      // npnlMid
      // 
      this.npnlMid.AssociatedLabel = null;
      this.npnlMid.BackColor = System.Drawing.Color.Transparent;
      this.npnlMid.CanGrowHorizontally = false;
      this.npnlMid.CanGrowVertically = false;
      this.npnlMid.Controls.Add(this.pnlForNice);
      this.npnlMid.Controls.Add(this.gbServiceLineItems);
      this.npnlMid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.npnlMid.FixedHeight = 0D;
      this.npnlMid.FixedWidth = 0D;
      this.npnlMid.HeightFactor = 1D;
      this.npnlMid.Location = new System.Drawing.Point(0, 227);
      this.npnlMid.Name = "npnlMid";
      this.npnlMid.Required = false;
      this.npnlMid.Size = new System.Drawing.Size(784, 369);
      this.npnlMid.TabIndex = 24;
      this.npnlMid.WidthFactor = 1D;
      // 
      // pnlForNice
      // 
      this.pnlForNice.AssociatedLabel = null;
      this.pnlForNice.BackColor = System.Drawing.Color.Transparent;
      this.pnlForNice.CanGrowHorizontally = false;
      this.pnlForNice.CanGrowVertically = false;
      this.pnlForNice.Controls.Add(this.nNicePnlDtls);
      this.pnlForNice.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlForNice.FixedHeight = 0D;
      this.pnlForNice.FixedWidth = 0D;
      this.pnlForNice.HeightFactor = 1D;
      this.pnlForNice.Location = new System.Drawing.Point(0, 88);
      this.pnlForNice.Name = "pnlForNice";
      this.pnlForNice.Required = false;
      this.pnlForNice.Size = new System.Drawing.Size(784, 281);
      this.pnlForNice.TabIndex = 14;
      this.pnlForNice.WidthFactor = 1D;
      // 
      // nNicePnlDtls
      // 
      this.nNicePnlDtls.AssociatedLabel = null;
      this.nNicePnlDtls.BackColor = System.Drawing.Color.Transparent;
      this.nNicePnlDtls.CanGrowHorizontally = false;
      this.nNicePnlDtls.CanGrowVertically = false;
      containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
      containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
      containerImage1.Image = null;
      containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Default;
      containerImage1.Transparency = 50;
      this.nNicePnlDtls.ContainerImage = containerImage1;
      this.nNicePnlDtls.Controls.Add(this.gbEventComments);
      this.nNicePnlDtls.Controls.Add(this.gbEventDetails);
      this.nNicePnlDtls.FixedHeight = 0D;
      this.nNicePnlDtls.FixedWidth = 0D;
      headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
      headerImage1.Image = null;
      this.nNicePnlDtls.FooterImage = headerImage1;
      this.nNicePnlDtls.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
      this.nNicePnlDtls.FooterVisible = false;
      this.nNicePnlDtls.ForeColor = System.Drawing.Color.Black;
      headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Crown;
      headerImage2.Image = null;
      this.nNicePnlDtls.HeaderImage = headerImage2;
      this.nNicePnlDtls.HeaderText = "NPanelBase";
      this.nNicePnlDtls.HeaderVisible = false;
      this.nNicePnlDtls.HeightFactor = 1D;
      this.nNicePnlDtls.IsExpanded = true;
      this.nNicePnlDtls.Location = new System.Drawing.Point(6, 0);
      this.nNicePnlDtls.Name = "nNicePnlDtls";
      this.nNicePnlDtls.OriginalFooterVisible = false;
      this.nNicePnlDtls.OriginalHeight = 0;
      this.nNicePnlDtls.Required = false;
      this.nNicePnlDtls.Size = new System.Drawing.Size(774, 245);
      containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
      containerStyle1.BaseColor = System.Drawing.Color.Transparent;
      containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
      containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Single;
      containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
      containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
      containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.TwoColor;
      containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
      containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
      containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      containerStyle1.ForeColor = System.Drawing.Color.Black;
      containerStyle1.Shape = PureComponents.NicePanel.Shape.Sloped;
      panelStyle1.ContainerStyle = containerStyle1;
      panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
      panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
      panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
      panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.ThreeColor;
      panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
      panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
      panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
      panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
      panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Footer;
      panelStyle1.FooterStyle = panelHeaderStyle1;
      panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
      panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
      panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
      panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.TwoColor;
      panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
      panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
      panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
      panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
      panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
      panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Header;
      panelStyle1.HeaderStyle = panelHeaderStyle2;
      this.nNicePnlDtls.Style = panelStyle1;
      this.nNicePnlDtls.TabIndex = 0;
      this.nNicePnlDtls.TabStop = false;
      this.nNicePnlDtls.WidthFactor = 1D;
      // 
      // gbEventComments
      // 
      this.gbEventComments.AssociatedLabel = null;
      this.gbEventComments.CanGrowHorizontally = false;
      this.gbEventComments.CanGrowVertically = false;
      this.gbEventComments.Controls.Add(this.lblAdjustmentReason);
      this.gbEventComments.Controls.Add(this.cboAdjustmentReason);
      this.gbEventComments.Controls.Add(this.txtComment);
      this.gbEventComments.Controls.Add(this.lblComment);
      this.gbEventComments.Controls.Add(this.lblCmtDate);
      this.gbEventComments.Controls.Add(this.dteComment);
      this.gbEventComments.FixedHeight = 0D;
      this.gbEventComments.FixedWidth = 0D;
      this.gbEventComments.HeightFactor = 1D;
      this.gbEventComments.Location = new System.Drawing.Point(4, 150);
      this.gbEventComments.Name = "gbEventComments";
      this.gbEventComments.Required = false;
      this.gbEventComments.Size = new System.Drawing.Size(768, 88);
      this.gbEventComments.TabIndex = 1;
      this.gbEventComments.TabStop = false;
      this.gbEventComments.Text = "Event Comments";
      this.gbEventComments.WidthFactor = 1D;
      // 
      // lblAdjustmentReason
      // 
      this.lblAdjustmentReason.AssociatedLabel = null;
      this.lblAdjustmentReason.AutoSize = true;
      this.lblAdjustmentReason.IsDataLabel = false;
      this.lblAdjustmentReason.Location = new System.Drawing.Point(206, 20);
      this.lblAdjustmentReason.Name = "lblAdjustmentReason";
      this.lblAdjustmentReason.Required = false;
      this.lblAdjustmentReason.Size = new System.Drawing.Size(102, 13);
      this.lblAdjustmentReason.TabIndex = 5;
      this.lblAdjustmentReason.Text = "Adjustment Reason:";
      // 
      // cboAdjustmentReason
      // 
      this.cboAdjustmentReason.AssociatedLabel = null;
      this.cboAdjustmentReason.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cboAdjustmentReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboAdjustmentReason.FormattingEnabled = true;
      this.cboAdjustmentReason.IsDirty = false;
      this.cboAdjustmentReason.Location = new System.Drawing.Point(312, 17);
      this.cboAdjustmentReason.Name = "cboAdjustmentReason";
      this.cboAdjustmentReason.Required = false;
      this.cboAdjustmentReason.Size = new System.Drawing.Size(450, 21);
      this.cboAdjustmentReason.TabIndex = 4;
      // 
      // txtComment
      // 
      this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)))); 
      this.txtComment.AssociatedLabel = null;
      this.txtComment.HiddenText = "";
      this.txtComment.IsDirty = false;
      this.txtComment.Location = new System.Drawing.Point(97, 44);
      this.txtComment.Multiline = true;
      this.txtComment.Name = "txtComment";
      this.txtComment.Required = false;
      this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtComment.ShowCutCopyPasteContextMenu = false;
      this.txtComment.Size = new System.Drawing.Size(665, 38);
      this.txtComment.TabIndex = 3;
      this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alphanumeric;
      this.txtComment.UnderlineYOffset = 0;
      // 
      // lblComment
      // 
      this.lblComment.AssociatedLabel = null;
      this.lblComment.AutoSize = true;
      this.lblComment.IsDataLabel = false;
      this.lblComment.Location = new System.Drawing.Point(10, 49);
      this.lblComment.Name = "lblComment";
      this.lblComment.Required = false;
      this.lblComment.Size = new System.Drawing.Size(54, 13);
      this.lblComment.TabIndex = 2;
      this.lblComment.Text = "Comment:";
      // 
      // lblCmtDate
      // 
      this.lblCmtDate.AssociatedLabel = null;
      this.lblCmtDate.AutoSize = true;
      this.lblCmtDate.IsDataLabel = false;
      this.lblCmtDate.Location = new System.Drawing.Point(10, 20);
      this.lblCmtDate.Name = "lblCmtDate";
      this.lblCmtDate.Required = false;
      this.lblCmtDate.Size = new System.Drawing.Size(80, 13);
      this.lblCmtDate.TabIndex = 1;
      this.lblCmtDate.Text = "Comment Date:";
      // 
      // dteComment
      // 
      this.dteComment.AssociatedLabel = null;
      this.dteComment.BindableValue = new System.DateTime(2017, 10, 16, 0, 0, 0, 0);
      this.dteComment.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
      this.dteComment.DropDownCalendar.Name = "";
      this.dteComment.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
      this.dteComment.DropDownCalendar.TabIndex = 0;
      this.dteComment.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
      this.dteComment.IsDirty = false;
      this.dteComment.Location = new System.Drawing.Point(97, 17);
      this.dteComment.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
      this.dteComment.Name = "dteComment";
      this.dteComment.Nullable = true;
      this.dteComment.Required = false;
      this.dteComment.Size = new System.Drawing.Size(84, 20);
      this.dteComment.TabIndex = 2;
      this.dteComment.Value = new System.DateTime(2017, 10, 16, 0, 0, 0, 0);
      // 
      // gbEventDetails
      // 
      this.gbEventDetails.AssociatedLabel = null;
      this.gbEventDetails.BackColor = System.Drawing.Color.Transparent;
      this.gbEventDetails.CanGrowHorizontally = false;
      this.gbEventDetails.CanGrowVertically = false;
      this.gbEventDetails.Controls.Add(this.nstbEventDetailsRTFText);
      this.gbEventDetails.FixedHeight = 0D;
      this.gbEventDetails.FixedWidth = 0D;
      this.gbEventDetails.HeightFactor = 1D;
      this.gbEventDetails.Location = new System.Drawing.Point(4, 3);
      this.gbEventDetails.Name = "gbEventDetails";
      this.gbEventDetails.Required = false;
      this.gbEventDetails.Size = new System.Drawing.Size(768, 142);
      this.gbEventDetails.TabIndex = 1;
      this.gbEventDetails.TabStop = false;
      this.gbEventDetails.Text = "Event Details";
      this.gbEventDetails.WidthFactor = 1D;
      // 
      // nstbEventDetailsRTFText
      // 
      this.nstbEventDetailsRTFText.BackColor = System.Drawing.Color.WhiteSmoke;
      this.nstbEventDetailsRTFText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.nstbEventDetailsRTFText.Location = new System.Drawing.Point(6, 16);
      this.nstbEventDetailsRTFText.Name = "nstbEventDetailsRTFText";
      this.nstbEventDetailsRTFText.ReadOnly = true;
      this.nstbEventDetailsRTFText.Size = new System.Drawing.Size(754, 116);
      this.nstbEventDetailsRTFText.TabIndex = 1;
      this.nstbEventDetailsRTFText.TabStop = false;
      this.nstbEventDetailsRTFText.Text = "";
      // 
      // pnlBottomButtons
      // 
      this.pnlBottomButtons.AssociatedLabel = null;
      this.pnlBottomButtons.BackColor = System.Drawing.Color.Transparent;
      this.pnlBottomButtons.CanGrowHorizontally = false;
      this.pnlBottomButtons.CanGrowVertically = false;
      this.pnlBottomButtons.Controls.Add(this.btnUndoPayment);
      this.pnlBottomButtons.Controls.Add(this.btnSave);
      this.pnlBottomButtons.Controls.Add(this.btnAddComment);
      this.pnlBottomButtons.Controls.Add(this.btnClose);
      this.pnlBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottomButtons.FixedHeight = 0D;
      this.pnlBottomButtons.FixedWidth = 0D;
      this.pnlBottomButtons.HeightFactor = 1D;
      this.pnlBottomButtons.Location = new System.Drawing.Point(0, 564);
      this.pnlBottomButtons.Name = "pnlBottomButtons";
      this.pnlBottomButtons.Required = false;
      this.pnlBottomButtons.Size = new System.Drawing.Size(784, 32);
      this.pnlBottomButtons.TabIndex = 25;
      this.pnlBottomButtons.WidthFactor = 1D;
      // 
      // btnUndoPayment
      // 
      this.btnUndoPayment.AssociatedLabel = null;
      this.btnUndoPayment.AssociatedMenuName = null;
      this.btnUndoPayment.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
      this.btnUndoPayment.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnUndoPayment.Location = new System.Drawing.Point(106, 6);
      this.btnUndoPayment.Name = "btnUndoPayment";
      this.btnUndoPayment.Required = false;
      this.btnUndoPayment.Size = new System.Drawing.Size(160, 23);
      this.btnUndoPayment.TabIndex = 6;
      this.btnUndoPayment.Text = "Undo Accounting Transaction";
      this.btnUndoPayment.UseVisualStyleBackColor = true;
      this.btnUndoPayment.Click += new System.EventHandler(this.btnUndoPayment_Click);
      // 
      // btnSave
      // 
      this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
      this.btnSave.AssociatedLabel = null;
      this.btnSave.AssociatedMenuName = null;
      this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
      this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnSave.Location = new System.Drawing.Point(592, 6);
      this.btnSave.Name = "btnSave";
      this.btnSave.Required = false;
      this.btnSave.Size = new System.Drawing.Size(90, 23);
      this.btnSave.TabIndex = 3;
      this.btnSave.Text = "&Save";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // btnClose
      // 
      this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.btnClose.AssociatedLabel = null;
      this.btnClose.AssociatedMenuName = null;
      this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
      this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnClose.Location = new System.Drawing.Point(688, 6);
      this.btnClose.Name = "btnClose";
      this.btnClose.Required = false;
      this.btnClose.Size = new System.Drawing.Size(90, 23);
      this.btnClose.TabIndex = 5;
      this.btnClose.Text = "&Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // BillingServiceLineActivity
      // 
      this.Name = CLASS_NAME;
      this.Size = new System.Drawing.Size(784, 600);
      this.pnlMain.ResumeLayout(false);
      this.gbServiceLineItems.ResumeLayout(false);
      this.gbServiceLineItems.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
      this.gbClaimInformation.ResumeLayout(false);
      this.gbClaimInformation.PerformLayout();
      this.gbServiceLineDetails.ResumeLayout(false);
      this.gbServiceLineDetails.PerformLayout();
      this.pnlLayoutTop.ResumeLayout(false);
      this.pnlServiceLineDtl.ResumeLayout(false);
      this.npnlMid.ResumeLayout(false);
      this.pnlForNice.ResumeLayout(false);
      this.nNicePnlDtls.ResumeLayout(false);
      this.gbEventComments.ResumeLayout(false);
      this.gbEventComments.PerformLayout();
      this.gbEventDetails.ResumeLayout(false);
      this.pnlBottomButtons.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region Public Overrides

    /// <summary>
    /// Displays the screen and loads data in a fixed order: read the arguments, show the control,
    /// build the combo and columns, bind, set the state, fill or clear the labels, then select the
    /// first row. Any failure is wrapped in a TortaraException that carries this method's path and
    /// is rethrown to the caller.
    /// </summary>
    public override void Display(params object[] arguments)
    {
      // This text is pushed onto the exception call stack to identify this method.
      string obPath = "Display()";
      try
      {
        // The flag stays true unless both a claim id and a service line are supplied. It decides
        // whether the grid is bound and the labels are filled.
        Boolean NoData = true;

        // The arguments are positional: [0] is the calling screen, [1] is the claim id (unboxed as
        // int, so it must be an int) and [2] is the BatchPaymentRow for the service line. A short
        // array or a wrong type throws, and the exception is wrapped below.
        ParentControl = arguments[0];
        // This is the code table object held by the running application.
        _codeTables = ((App)MainSDIForm.appObject).CodeTables;

        _claimID = (int)arguments[1];
        _serviceLine = (BatchPaymentRow)arguments[2];
        _claimSubmitted = true;

        // The screen counts as having data only when both a non-zero claim id and a service line
        // are given. Otherwise the grid is left unbound and the labels are cleared.
        if (_claimID != 0 && _serviceLine != null)
        {
          NoData = false;
        }

        // The type name is stored so that later calls to the calling screen can pick the right
        // cast. Any name other than "BillingBatchPayments" is treated as BillingClaimsJournal.
        ParentControlType = ParentControl.GetType().Name;

        // The control fills its host.
        Dock = DockStyle.Fill;
        Show();
 
        // The finally block sets this again, so the panel is visible even when loading fails.
        pnlMain.Visible = true;

        // The combo and grid columns must exist before BindGrid runs, because BindGrid looks up
        // columns by name.
        InitForm();
        InitGrid();

        if (!NoData)
        {
          BindGrid();
        }

        // On a new instance _currentMode is still its default, noneMode, so the grid is enabled,
        // Save is hidden and Add Comment is enabled until a row is evaluated.
        SetButtonState();
        SetFormState();

        if (!NoData)
        {
          // The labels are filled before the details panel. Both read _serviceLine, and
          // SetDetailsFromRow also reads the BindingSource created in BindGrid.
          fillClaimServiceLineDetails();
          // This shows the BindingSource's current event in the details box and the comment
          // fields.
          SetDetailsFromRow();
        }
        else
        {
          // Without data the labels and the details box are blanked, and the grid stays empty
          // because BindGrid was skipped.
          ClearClaimServiceLineDetails();
        }

        // The result stays Cancel unless something sets it otherwise. Close passes this value to
        // the hosting form.
        _dialogResult = DialogResult.Cancel;

        // Selecting the first visible row puts the grid's current row in step with the data, so
        // CurrentChanged can read its cells.
        if (grdMain.DataRows.Count > 0)
        {
          grdMain.SelectedRows.Clear();
          grdMain.SelectedRows.Add(grdMain.FirstVisibleRow);
          currentRow = (DataRow)grdMain.FirstVisibleRow;
          grdMain.CurrentRow = grdMain.FirstVisibleRow as DataRow;
        }

        // CurrentChanged is called directly because the binding source handler is attached only
        // after binding. The selection above therefore raises no event for it.
        if (!NoData)
        {
          CurrentChanged();
        }
        
      }
      catch (TortaraException ne)
      {
        // The method path is added to the existing call stack and the same exception is passed up.
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        // SQL errors are wrapped with an empty message and this method's path.
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);
      }
      finally
      {
        // The panel is shown on success and on failure alike.
        pnlMain.Visible = true;
      }
    }

    /// <summary>
    /// Fills the claim and service line labels from _serviceLine. Saved amounts come from the event
    /// list, and totals add the amounts held on the row itself.
    /// </summary>
    private void fillClaimServiceLineDetails()
    {
      // The claim header, date range, units, amounts and codes are all taken from the row passed
      // to Display.
      string obPath = "fillClaimServiceLineDetails";
      try
      {
        // The wait cursor is shown while labels are filled, and the finally block restores the
        // default cursor.
        Cursor = Cursors.WaitCursor;

        // Claim id, patient display id and payer name fill the top group box.
        lblClaimIdVal.Text = _serviceLine.ClaimId.ToString();
        lblPatientIdTopVal.Text = _serviceLine.DisplayId;
        lblPayerVal.Text = _serviceLine.PayerName;

        lblServiceLineIdVal.Text = _serviceLine.ServiceLineJournalId.ToString();
        // In this custom format "/" is the current culture's date separator, so the text can
        // differ between machines.
        string serviceFrom = _serviceLine.ServiceFrom.ToString("MM/dd/yyyy");
        string serviceTo = _serviceLine.ServiceTo.ToString("MM/dd/yyyy");

        // A single-day service shows one date. A range shows both ends joined, for example
        // "03/01/2024-03/05/2024".
        if (serviceFrom.Equals(serviceTo))
        {
          lblDatesOfServiceVal.Text = serviceFrom;
        }
        else
        {
          lblDatesOfServiceVal.Text = serviceFrom + "-" + serviceTo;
        }

        // The first event in the list is shown as the last activity, so this depends on the list's
        // order. An empty event list throws here, and the exception is wrapped below.
        lblLastActivityText.Text = _serviceLine.ServiceLineEvents[0].EntryDate.ToString("MM/dd/yyyy HH:mm");
        // "0.###" drops trailing zeros and keeps up to three decimals: 3 shows as "3" and 2.5 as
        // "2.5".
        lblClmChgUnitsVal.Text = _serviceLine.ClaimedUnits.ToString("0.###") + " / " + _serviceLine.Units.ToString("0.###");
        // Service, service type and rendering provider names are copied from the row as given.
        lblServiceVal.Text = _serviceLine.ServiceHdrName;
        lblServiceTypeVal.Text = _serviceLine.ServiceDtlName;
        lblRenderingProviderVal.Text = _serviceLine.RenderingProviderName;
        // Both amounts pass through FormatCurrencyString, which takes a double, so each decimal is
        // converted first.
        lblClmChgAmountVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(decimal.ToDouble(_serviceLine.ClaimedAmt)) + " / " + Tortara.Framework.Common.CommonMethods.FormatCurrencyString(decimal.ToDouble(_serviceLine.Amount));

        // Only non-voided patient and insurance payments count. For example, payments of 40 and 25
        // plus a voided 10 give 65.
        decimal paymentTtl = _serviceLine.ServiceLineEvents.Where(slEvt => (slEvt.ServiceLineEventTypeId == (int)Enums.ServiceLineEventType.PatientPayment || slEvt.ServiceLineEventTypeId == (int)Enums.ServiceLineEventType.InsurancePayment) && !slEvt.Voided).Sum(paymentRec => Convert.ToDecimal(paymentRec.PaymentAdjustmentTransferAmount));
        // Adjustments use the same rule as payments, summing only non-voided patient and insurance
        // adjustment events.
        decimal adjustmentTtl = _serviceLine.ServiceLineEvents.Where(slEvt => (slEvt.ServiceLineEventTypeId == (int)Enums.ServiceLineEventType.PatientAdjustment || slEvt.ServiceLineEventTypeId == (int)Enums.ServiceLineEventType.InsuranceAdjustment) && !slEvt.Voided).Sum(adjustmentRec => Convert.ToDecimal(adjustmentRec.PaymentAdjustmentTransferAmount));
        // Transfers use the same rule, summing only non-voided patient and insurance transfer
        // events.
        decimal transferTtl = _serviceLine.ServiceLineEvents.Where(slEvt => (slEvt.ServiceLineEventTypeId == (int)Enums.ServiceLineEventType.PatientTransfer || slEvt.ServiceLineEventTypeId == (int)Enums.ServiceLineEventType.InsuranceTransfer) && !slEvt.Voided).Sum(transferRec => Convert.ToDecimal(transferRec.PaymentAdjustmentTransferAmount));

        // The saved amounts are shown before the totals are worked out from them.
        lblPaymentsVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(decimal.ToDouble(paymentTtl));
        lblAdjustmentsVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(decimal.ToDouble(adjustmentTtl));
        lblTransfersVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(decimal.ToDouble(transferTtl));

        // The total is the saved amount plus the row's own Payments value. A saved 65 with
        // Payments of 15 shows a total of 80. Adjustments use Discounts in the same way, and
        // transfers use Transfers.
        decimal totalPayments = (paymentTtl + _serviceLine.Payments);
        decimal totalAdjustments = (adjustmentTtl + _serviceLine.Discounts);
        decimal totalTransfers = (transferTtl + _serviceLine.Transfers);

        // Each total label shows its combined value through the same currency formatter.
        lblTotalPaymentsVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(decimal.ToDouble(totalPayments));
        lblTotalAdjustmentsVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(decimal.ToDouble(totalAdjustments));
        lblTotalTransfersVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(decimal.ToDouble(totalTransfers));

        // Procedure codes are shown through their ToString value, and the modifier is shown as
        // stored.
        lblProcedureCodeVal.Text = _serviceLine.ProcedureCodes.ToString();
        lblModifierVal.Text = _serviceLine.Modifier;
      }
      catch (TortaraException ne)
      {
        // Errors are pushed and rethrown to Display or btnSave_Click, whichever made the call.
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }
    /// <summary>
    /// Blanks every data label and the event details. This is used when there is no claim or
    /// service line to show.
    /// </summary>
    public void ClearClaimServiceLineDetails()
    {
      // This blanks each value label that fillClaimServiceLineDetails sets, plus the details box.
      // Display calls it when no claim or service line was supplied.
      string obPath = "ClearClaimServiceLineDetails";
      try
      {
        // The wait cursor is restored in the finally block.
        Cursor = Cursors.WaitCursor;

        lblClaimIdVal.Text = "";
        lblPatientIdTopVal.Text = "";
        lblPayerVal.Text = "";
        lblServiceLineIdVal.Text = "";
        lblDatesOfServiceVal.Text = "";
        lblDatesOfServiceVal.Text = "";
        lblLastActivityText.Text = "";
        lblClmChgUnitsVal.Text = "";
        lblServiceVal.Text = "";
        lblServiceTypeVal.Text = "";
        lblRenderingProviderVal.Text = "";
        lblClmChgAmountVal.Text = "";

        // The saved amount labels are cleared here, and the total labels next.
        lblPaymentsVal.Text = "";
        lblAdjustmentsVal.Text = "";
        lblTransfersVal.Text = "";

        lblTotalPaymentsVal.Text = "";
        lblTotalAdjustmentsVal.Text = "";
        lblTotalTransfersVal.Text = "";

        lblProcedureCodeVal.Text = "";
        lblModifierVal.Text = "";

        // The event details box is cleared too, because SetDetailsFromRow is not called without
        // data.
        nstbEventDetailsRTFText.Text = "";
      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);

      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }
    #endregion
    #region Overrides

    #endregion
    #region Private Methods

    /// <summary>
    /// The fourth argument is the negation of the "RequirePaymentUndoReason" preference. It
    /// controls how the reason combo is bound depending on whether a reason is required for an
    /// undo.
    /// </summary>
    private void InitForm()
    {
      // The reason combo is bound again on each call, so RefreshScreen picks up the current code
      // table and preference.
      string obPath = "InitForm";
      try
      {
        Cursor = Cursors.WaitCursor;

        // The code tables come from the running application, as they do in Display.
        ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;
        // The reasons come from the undo-payment adjustment reason table. The user's choice
        // becomes AdjustmentReasonId in UndoPayment.
        ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboAdjustmentReason, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctAdjustmentReasonsUndoPayments, !((App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequirePaymentUndoReason"), false);
      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Rebuilds the column set from scratch, leaving only the column manager row as a fixed header.
    /// BindGrid then sets titles and visibility for each of these column names.
    /// </summary>
    private void InitGrid()
    {
      // This runs before BindGrid both in Display and in RefreshScreen.
      string obPath = "InitGrid";
      try
      {

        // Bindings, rows and columns are cleared so that a repeated call starts from an empty grid
        // rather than adding duplicate columns.
        grdMain.DataBindings.Clear();
        grdMain.DataRows.Clear();
        grdMain.Columns.Clear();
        // The group-by row added by InitializeComponent is removed here and not put back.
        grdMain.FixedHeaderRows.Clear();
        grdMain.FixedHeaderRows.Add(columnManagerRow1);
    

        // Cells such as ServiceLineEventTypeId, Voided, PaymentAdjustmentTransferAmount and
        // BalanceJournalId are read by name elsewhere but are not added here. They must come from
        // the bound ServiceLineEvent fields.
        grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("EntryDate"));
        grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("ServiceLineEventTypeDescription"));
        grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("GridDesc"));
        grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("EnteredByUserDisplayId"));
        grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("CommentText"));
        grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("ClaimNaturalId"));
        grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("ServiceLineJournalId"));
        grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("CommentId"));
        grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("EnteredByUserId"));

      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);
      }
    }

    /// <summary>
    /// Binds the grid to _serviceLine.ServiceLineEvents through a new BindingSource each time. It
    /// does nothing when there is no service line.
    /// </summary>
    private void BindGrid()
    {
      // BindGrid must run after InitGrid, because it looks up each column added there by name. A
      // missing name throws and is wrapped.
      string obPath = "BindGrid";
      try
      {
        if (_serviceLine != null)
        {
          // A new source replaces the one from the previous call, and its position starts at the
          // first item of the list.
          _bindingSource = new BindingSource();
          // This BindingSource is new, so the removal finds no handler. The handler is attached
          // only at the end, so the binding and column setup below do not call CurrentChanged on a
          // half-built grid.
          _bindingSource.CurrentChanged -= new EventHandler(this.bindingSource_CurrentChanged);
          // BeginInit and EndInit enclose the data source and column changes so that the grid
          // applies them together.
          grdMain.BeginInit();
          // The source wraps the list object itself. When btnSave_Click assigns a new list to
          // _serviceLine.ServiceLineEvents, BindGrid must be called again to show it.
          _bindingSource.DataSource = _serviceLine.ServiceLineEvents;
          grdMain.DataBindings.Clear();
          // The grid is bound to the BindingSource rather than the list, so grid moves and
          // _bindingSource.Current stay linked.
          grdMain.DataSource = _bindingSource;
          grdMain.Refresh();
          // Every column is hidden first, so only the columns switched on below are shown,
          // whatever the bound object exposes.
          foreach (Column gridColumn in this.grdMain.Columns)
          {
            gridColumn.Visible = false;
          }
          // VisibleIndex sets the display order. The four visible columns are Date, Event, Event
          // Description and Entered By.
          this.grdMain.Columns["EntryDate"].VisibleIndex = 1;
          this.grdMain.Columns["EntryDate"].Visible = true;
          this.grdMain.Columns["EntryDate"].Title = "Date";
          this.grdMain.Columns["EntryDate"].Width = 115;
          // The "g" specifier shows the short date and short time of the current culture.
          this.grdMain.Columns["EntryDate"].FormatSpecifier = "g";
          // Newest events come first in the grid.
          this.grdMain.Columns["EntryDate"].SortDirection = Xceed.Grid.SortDirection.Descending;
          this.grdMain.Columns["ServiceLineEventTypeDescription"].VisibleIndex = 2;
          this.grdMain.Columns["ServiceLineEventTypeDescription"].Visible = true;
          this.grdMain.Columns["ServiceLineEventTypeDescription"].Title = "Event";
          this.grdMain.Columns["ServiceLineEventTypeDescription"].Width = 230;
          this.grdMain.Columns["GridDesc"].VisibleIndex = 3;
          this.grdMain.Columns["GridDesc"].Visible = true;
          this.grdMain.Columns["GridDesc"].Title = "Event Description";
          this.grdMain.Columns["GridDesc"].Width = 326;
          this.grdMain.Columns["EnteredByUserDisplayId"].VisibleIndex = 4;
          this.grdMain.Columns["EnteredByUserDisplayId"].Visible = true;
          this.grdMain.Columns["EnteredByUserDisplayId"].Title = "Entered By";
          this.grdMain.Columns["EnteredByUserDisplayId"].Width = 65;
          this.grdMain.Columns["CommentText"].VisibleIndex = 5;
          // This column and the four that follow keep their data but stay hidden. They are set up
          // so the bound values remain available.
          this.grdMain.Columns["CommentText"].Visible = false;
          this.grdMain.Columns["CommentText"].Title = "Comment Text";
          this.grdMain.Columns["CommentText"].Width = 150;
          this.grdMain.Columns["ClaimNaturalId"].VisibleIndex = 6;
          this.grdMain.Columns["ClaimNaturalId"].Visible = false;
          this.grdMain.Columns["ClaimNaturalId"].Title = "Claim Natural Id";
          this.grdMain.Columns["ClaimNaturalId"].Width = 65;
          this.grdMain.Columns["ServiceLineJournalId"].VisibleIndex = 7;
          this.grdMain.Columns["ServiceLineJournalId"].Visible = false;
          this.grdMain.Columns["ServiceLineJournalId"].Title = "Service Line Journal Id";
          this.grdMain.Columns["ServiceLineJournalId"].Width = 65;
          this.grdMain.Columns["CommentId"].VisibleIndex = 8;
          this.grdMain.Columns["CommentId"].Visible = false;
          this.grdMain.Columns["CommentId"].Title = "Comment Id";
          this.grdMain.Columns["CommentId"].Width = 65;
          this.grdMain.Columns["EnteredByUserId"].VisibleIndex = 9;
          this.grdMain.Columns["EnteredByUserId"].Visible = false;
          this.grdMain.Columns["EnteredByUserId"].Title = "EnteredByUserId";
          this.grdMain.Columns["EnteredByUserId"].Width = 65;
          // EndInit applies the queued changes, and Refresh redraws the grid with them.
          grdMain.EndInit();
          grdMain.Refresh();

          // From here on, each move of the binding position updates the mode, the buttons and the
          // detail panel.
          _bindingSource.CurrentChanged += new EventHandler(this.bindingSource_CurrentChanged);
        }
      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);
      }
    }
    /// <summary>
    /// This is an event handler, so errors are shown to the user instead of being rethrown into the
    /// binding code.
    /// </summary>
    private void bindingSource_CurrentChanged(object sender, EventArgs e)
    {
      // The binding source raises this event whenever its position changes, once BindGrid has
      // attached the handler.
      string obPath = "bindingSource_CurrentChanged";
      try
      {
        // CurrentChanged already shows its own errors, so this wrapper only handles anything that
        // escapes it.
        CurrentChanged();
      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        Error.Show(ne);
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, obPath, sqlex));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, obPath, ex));
      }
    }

    /// <summary>
    /// Works out the mode from the grid's current row. A non-voided event whose type id lies
    /// between PatientPayment and BillingCompanyTransfer inclusive can be undone, and any other row
    /// is view-only.
    /// </summary>
    private void CurrentChanged()
    {
      // Display calls this directly, and bindingSource_CurrentChanged calls it on each position
      // change. Errors are shown to the user rather than rethrown, so a bad row leaves the
      // previous mode in place.
      string obPath = "CurrentChanged";
      try
      {
        int serviceLineEventTypeId;
        Boolean voided;
        

        // A null CurrentRow, or a missing or non-numeric cell, throws here and is shown as an
        // error.
        serviceLineEventTypeId = Convert.ToInt32(((DataRow)grdMain.CurrentRow).Cells["ServiceLineEventTypeId"].Value);
        voided = Convert.ToBoolean(((DataRow)grdMain.CurrentRow).Cells["Voided"].Value);

        // The test relies on the payment, adjustment and transfer type ids forming one unbroken
        // range in PaymentAdjusmentType.
        if (serviceLineEventTypeId >= (int)PaymentAdjusmentType.PatientPayment && serviceLineEventTypeId <= (int)PaymentAdjusmentType.BillingCompanyTransfer && voided == false)
        {
          // A payment row that has not been voided enables Undo and Add Comment through
          // SetButtonState.
          _currentMode = FormMode.onPaymentRowMode;
        }
        else
        {
          // Any other row, including a voided payment, allows only Add Comment and Close.
          _currentMode = FormMode.noneMode;
        }

        // The inputs are set before the buttons, and then the detail fields are refilled for the
        // new row.
        SetFormState();
        SetButtonState();

        
        SetDetailsFromRow();
      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        Error.Show(ne);
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, obPath, sqlex));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, obPath, ex));
      }
    }
    /// <summary>
    /// Shows the current event's details. A comment event shows its own date and text. Any other
    /// event resets the comment fields to today and an empty string.
    /// </summary>
    private void SetDetailsFromRow()
    {
      // Errors are wrapped and rethrown, so the caller decides whether to show them.
      string obPath = "SetDetailsFromRow";
      try
      {
          // This reads _bindingSource.Current rather than the grid row, so the binding position
          // and the grid selection must agree.
          nstbEventDetailsRTFText.Text = ((ServiceLineEvent)_bindingSource.Current).DetailsDesc;

          // Only comment events carry a comment date and text worth showing. Any other event type
          // resets the inputs.
          if (((ServiceLineEvent)_bindingSource.Current).ServiceLineEventTypeId == (int)PaymentAdjusmentEventType.Comment)
          {
            // The comment's own EventDate goes into the date picker through BindableValue.
            dteComment.BindableValue = ((ServiceLineEvent)_bindingSource.Current).EventDate;
            txtComment.Text = ((ServiceLineEvent)_bindingSource.Current).CommentText;
          }
          else
          {
            // This reset matches the starting values that SetFormState gives a new comment.
            dteComment.BindableValue = DateTime.Today;
            txtComment.Text = "";
          }
      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);
      }
    }

    private void SetRowFromDetails()
    {

    }

    private void UnbindControls()
    {
      
    }
    /// <summary>
    /// This is a click handler, so errors are shown and never propagate to the form's message loop.
    /// </summary>
    private void btnAddComment_Click(object sender, EventArgs e)
    {
      string obPath = "btnAddComment_Click";
      try
      {
        AddComment();
      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        Error.Show(ne);
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, obPath, sqlex));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, obPath, ex));
      }
    }
    /// <summary>
    /// Nothing is sent to the server here. The comment is written only when Save is pressed in this
    /// mode.
    /// </summary>
    private void AddComment()
    {
      string obPath = "AddComment";
      try
      {

        // Entering comment mode locks the grid, so the event used as the anchor for the new
        // comment cannot change until Save or Cancel.
        _currentMode = FormMode.newCommentMode;
        // The buttons are set before the inputs, the reverse of CurrentChanged. The two methods
        // touch different controls, so the order has no effect.
        SetButtonState();
        SetFormState();

      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);
      }
    }
    /// <summary>
    /// Save acts only in undo mode or new comment mode. In any other mode it does nothing.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e)
    {
      // Both branches follow the same pattern: post the change, rebuild the event list from the
      // server plus the kept local events, notify the calling screen, rebind and return to
      // noneMode.
      string obPath = "btnSave_Click";
      try
      {
        // This is the event under the grid's current position. Its natural ids select what is
        // reloaded from the server.
        ServiceLineEvent  serviceLineSequenceEvent;
        decimal amount;

        // Undo mode was entered through btnUndoPayment_Click, which disabled the grid, so the
        // current row is still the one the user chose.
        if (_currentMode == FormMode.unDoPaymentMode)
        {
          // The wait cursor stays until the finally block restores it.
          Cursor = Cursors.WaitCursor;
          // The undo is posted before anything is reloaded, so the reload below already reflects
          // the voided transaction.
          this.UndoPayment();

          // The current event is read after the undo but before the list is replaced, so it is
          // still the same object.
          serviceLineSequenceEvent = ((ServiceLineEvent)_bindingSource.Current);

          // The XML holds exactly one id each. For claim natural id 12 the claim text is
          // "<claim><claimnaturalid>12</claimnaturalid></claim>".
          StringBuilder xmlClaimNaturalIds = new StringBuilder();
          StringBuilder xmlServiceLineNaturalIds = new StringBuilder();

          xmlClaimNaturalIds.Append("<claim>");
          xmlClaimNaturalIds.AppendFormat("<claimnaturalid>{0}</claimnaturalid>", serviceLineSequenceEvent.ClaimNaturalId.ToString());
          xmlClaimNaturalIds.Append("</claim>");

          xmlServiceLineNaturalIds.Append("<serviceline>");
          xmlServiceLineNaturalIds.AppendFormat("<servicelinenaturalid>{0}</servicelinenaturalid>", serviceLineSequenceEvent.ServiceLineNaturalId.ToString());
          xmlServiceLineNaturalIds.Append("</serviceline>");

          // Comment, error correction and status change events held in the local list are
          // collected before the list is replaced. They are then appended to the reloaded list, so
          // they stay on screen.
          var serviceLineEvents = _serviceLine.ServiceLineEvents.Where(slEvent => slEvent.ServiceLineEventTypeId == (int)Enums.ServiceLineEventType.Comment ||
                                                                        slEvent.ServiceLineEventTypeId == (int)Enums.ServiceLineEventType.ErrorCorrection ||
                                                                        slEvent.ServiceLineEventTypeId == (int)Enums.ServiceLineEventType.StatusChange).ToList();

          // The call runs on a pool thread and is waited on with .Result, which blocks the UI
          // until it finishes. A failure arrives as an AggregateException and is handled by the
          // general catch.
          _serviceLine.ServiceLineEvents = Task.Run(() => ServiceLineEventWrapper.GetServiceLineEvents(MainSDIForm.Server, xmlClaimNaturalIds.ToString(), xmlServiceLineNaturalIds.ToString())).Result;

          // The kept local events are added after the reloaded ones, so they sit at the end of the
          // list.
          foreach (ServiceLineEvent serviceLineEvent in serviceLineEvents)
          {
            _serviceLine.ServiceLineEvents.Add(serviceLineEvent);
          }

          // The undone amount is added back to the balances. Undoing a payment of 25 raises both
          // Outstanding and Remaining by 25.
          amount = Convert.ToDecimal(((DataRow)grdMain.CurrentRow).Cells["PaymentAdjustmentTransferAmount"].Value);

          // When the server reports an earlier void, the balances are left as they were.
          if (_undoPaymentApplied)
          {
            // Outstanding and Remaining rise by the same undone amount.
            _serviceLine.Outstanding = _serviceLine.Outstanding + amount;
            _serviceLine.Remaining = _serviceLine.Remaining + amount;
          }

          // The calling screen is given the updated row so that it can refresh its own copy of it.
          if (ParentControlType == "BillingBatchPayments")
          {
              ((BillingBatchPayments)ParentControl).UpdateFromSLActivities(_serviceLine);
          }
          else
          {
              ((BillingClaimsJournal)ParentControl).UpdateFromSLActivities(_serviceLine);

          }

          // The labels are refilled before rebinding so that the saved and total amounts include
          // the void.
          fillClaimServiceLineDetails();
          // Rebinding shows the new list. The old BindingSource is dropped, and the new one
          // attaches the CurrentChanged handler at its end.
          BindGrid();

          // The mode returns to noneMode whatever row is now current. CurrentChanged sets the
          // correct mode on the next move.
          _currentMode = FormMode.noneMode;
          SetButtonState();
          SetFormState();
          SetRowFromDetails();


        }
        else if (_currentMode == FormMode.newCommentMode)
        {
          // The wait cursor stays until the finally block restores it.
          Cursor = Cursors.WaitCursor;

          // The new comment copies its claim and service line ids from the event selected when Add
          // Comment was pressed.
          serviceLineSequenceEvent = ((ServiceLineEvent)_bindingSource.Current);
          // The comment is saved before the reload, so the fetched list already contains it.
          SaveComment(serviceLineSequenceEvent);

          // These ids are built the same way as in the undo branch, from the anchor event's
          // natural ids.
          StringBuilder xmlClaimNaturalIds = new StringBuilder();
          StringBuilder xmlServiceLineNaturalIds = new StringBuilder();

          xmlClaimNaturalIds.Append("<claim>");
          xmlClaimNaturalIds.AppendFormat("<claimnaturalid>{0}</claimnaturalid>", serviceLineSequenceEvent.ClaimNaturalId.ToString());
          xmlClaimNaturalIds.Append("</claim>");

          xmlServiceLineNaturalIds.Append("<serviceline>");
          xmlServiceLineNaturalIds.AppendFormat("<servicelinenaturalid>{0}</servicelinenaturalid>", serviceLineSequenceEvent.ServiceLineNaturalId.ToString());
          xmlServiceLineNaturalIds.Append("</serviceline>");

          

          // As in the undo branch, local comment, error correction and status change events are
          // collected before the list is replaced.
          var serviceLineEvents = _serviceLine.ServiceLineEvents.Where(slEvent => slEvent.ServiceLineEventTypeId == (int)Enums.ServiceLineEventType.Comment ||
                                                                       slEvent.ServiceLineEventTypeId == (int)Enums.ServiceLineEventType.ErrorCorrection ||
                                                                       slEvent.ServiceLineEventTypeId == (int)Enums.ServiceLineEventType.StatusChange).ToList();

          // This blocking reload on a pool thread works the same as in the undo branch.
          _serviceLine.ServiceLineEvents = Task.Run(() => ServiceLineEventWrapper.GetServiceLineEvents(MainSDIForm.Server, xmlClaimNaturalIds.ToString(), xmlServiceLineNaturalIds.ToString())).Result;

          // The kept events are added after the reloaded ones.
          foreach (ServiceLineEvent serviceLineEvent in serviceLineEvents)
          {
            _serviceLine.ServiceLineEvents.Add(serviceLineEvent);
          }

          // The calling screen receives the updated row with its new event list.
          if (ParentControlType == "BillingBatchPayments")
          {
              ((BillingBatchPayments)ParentControl).UpdateFromSLActivities(_serviceLine);
          }
          else
          {
              ((BillingClaimsJournal)ParentControl).UpdateFromSLActivities(_serviceLine);

          }
          
          // The balances are not touched here, because a comment carries no amount.
          BindGrid();
          // The screen leaves comment mode. SetFormState's noneMode case disables the comment
          // inputs again.
          _currentMode = FormMode.noneMode;
          SetButtonState();
          SetFormState();
          SetRowFromDetails();

        }
        // The finally block restores the cursor on every path, including errors, which are shown
        // rather than rethrown.
        return;
      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        Error.Show(ne);
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, obPath, sqlex));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, obPath, ex));
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }
    /// <summary>
    /// Posts a void of the current row's transaction using that row's amount and balance journal
    /// id, the typed comment and the chosen reason.
    /// </summary>
    private void UndoPayment()
    {
      // This method is called only from the undo branch of btnSave_Click. Errors are wrapped and
      // rethrown there, where they are shown and the reload is skipped.
      UndoPaymentParamsDTO serviceLinePaymentUndo;
      string obPath = "UndoPayment";
      try
      {
        // A new parameter object is built for each undo.
        serviceLinePaymentUndo = new UndoPaymentParamsDTO();

        // The undo comment is always filed as non-billable.
        serviceLinePaymentUndo.CommentType = (int)Enums.CommentType.NonBillable;
        serviceLinePaymentUndo.PatientId = _serviceLine.PatientId;
        // The amount and the balance journal id come from the grid's current row, not from the
        // BindingSource.
        serviceLinePaymentUndo.Amount = Convert.ToDecimal(((DataRow)grdMain.CurrentRow).Cells["PaymentAdjustmentTransferAmount"].Value);
        // The comment text typed in undo mode is sent as the undo comment.
        serviceLinePaymentUndo.CommentText = txtComment.Text;
        // The user and site come from the running application.
        serviceLinePaymentUndo.UserId = ((App)MainSDIForm.appObject).UserID;
        serviceLinePaymentUndo.BalanceJournalId = Convert.ToInt32(((DataRow)grdMain.CurrentRow).Cells["BalanceJournalId"].Value);
        serviceLinePaymentUndo.SiteId = ((App)MainSDIForm.appObject).SiteID;
        // If no reason is selected, SelectedValue converts to 0 when it is null.
        serviceLinePaymentUndo.AdjustmentReasonId = Convert.ToInt32(cboAdjustmentReason.SelectedValue);
        // The undo is sent unvalidated, with a validator id of 0.
        serviceLinePaymentUndo.Validated = false;
        serviceLinePaymentUndo.ValidatedBy = 0;

        // A result of 1 means the transaction was already voided, so nothing is undone. The caller
        // still goes on to reload and refresh.
        _undoPaymentApplied = true;
        if (Task.Run(() => PaymentServiceWrapper.UndoPayment(MainSDIForm.Server, serviceLinePaymentUndo)).Result == 1)
        {
          // The flag is cleared so that btnSave_Click does not add the amount back for a
          // transaction that was already voided.
          _undoPaymentApplied = false;
          System.Windows.Forms.MessageBox.Show("The selected Transaction has been voided in a previous operation. No Undo will occur.");
        }
        
        
      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);
      }
    }

    /// <summary>
    /// Saves a new comment event on the same claim and service line as the given event.
    /// </summary>
    private void SaveComment(ServiceLineEvent currentServiceLineEvent)
    {
      // This method is called only from the comment branch of btnSave_Click, which then reloads
      // the list from the server.
      ServiceLineEvent newServiceLineEvent;
      // Call-stack entries from this method use the name SaveServiceLineEvent.
      string obPath = "SaveServiceLineEvent";
      try
      {
        newServiceLineEvent = new ServiceLineEvent();
        // The claim and service line natural and journal ids are copied from the anchor event.
        newServiceLineEvent.ClaimNaturalId = currentServiceLineEvent.ClaimNaturalId;
        newServiceLineEvent.ClaimJournalId = currentServiceLineEvent.ClaimJournalId;
        newServiceLineEvent.ServiceLineNaturalId = currentServiceLineEvent.ServiceLineNaturalId;
        newServiceLineEvent.ServiceLineJournalId = currentServiceLineEvent.ServiceLineJournalId;
        // The new event uses the Comment type, which is the same value SetDetailsFromRow tests to
        // show comment fields.
        newServiceLineEvent.ServiceLineEventTypeId = (int)PaymentAdjusmentEventType.Comment;
        // The date is taken from the picker's Value, which SetFormState set to today when comment
        // mode began.
        newServiceLineEvent.EventDate = dteComment.Value;
        // A CommentId of 0 marks the comment as new rather than an update.
        newServiceLineEvent.CommentId = 0;
        newServiceLineEvent.CommentText = txtComment.Text;
        // The author is the current application user.
        newServiceLineEvent.EnteredByUserId = ((App)MainSDIForm.appObject).UserID;

        // The returned result is not checked. A failure surfaces only as an exception.
        int result = Task.Run(() => ServiceLineEventWrapper.SaveServiceLineEvent(MainSDIForm.Server, newServiceLineEvent)).Result;

      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);
      }
    }
    /// <summary>
    /// Sets which inputs can be edited for the mode. In edit and entry modes the grid is disabled
    /// so the current row stays fixed until Save or Cancel.
    /// </summary>
    private void SetFormState()
    {
      // Each case sets only the controls it lists. Any other control keeps whatever an earlier
      // mode set.
      string obPath = "SetFormState";
      try
      {
        // newMode has no case, so setting it leaves every input unchanged.
        switch (_currentMode)
        {
          // Edit mode only locks the grid. The comment inputs and the reason combo keep their
          // earlier state.
          case FormMode.editMode:
            grdMain.Enabled = false;
            break;
          case FormMode.newCommentMode:
            grdMain.Enabled = false;
            // A new comment always starts dated today with empty text.
            dteComment.BindableValue = DateTime.Today;
            dteComment.Enabled = true;
            txtComment.Enabled = true;
            txtComment.Text = "";
            cboAdjustmentReason.Enabled = false;
            break;
          // The view state locks all inputs and frees the grid for moving between events.
          case FormMode.noneMode:
            grdMain.Enabled = true;
            dteComment.Enabled = false;
            cboAdjustmentReason.Enabled = false;
            txtComment.Enabled = false;
            break;
          case FormMode.unDoPaymentMode:
            grdMain.Enabled = false;
            dteComment.Enabled = false;
            // Only undo mode enables the reason combo. The comment date stays locked because the
            // undo takes no date.
            cboAdjustmentReason.Enabled = true;
            txtComment.Enabled = true;
            txtComment.Text = "";
            break;
          // A payment row is set the same way as noneMode. The two differ only in SetButtonState.
          case FormMode.onPaymentRowMode:
            grdMain.Enabled = true;
            dteComment.Enabled = false;
            cboAdjustmentReason.Enabled = false;
            txtComment.Enabled = false;
            break;
        }
      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);
      }
    }
    /// <summary>
    /// Sets the buttons for the mode. In comment and undo modes, Close is relabelled Cancel so that
    /// it leaves the mode instead of closing the screen.
    /// </summary>
    private void SetButtonState()
    {
      // Each case sets Close's caption, which btnClose_Click uses to choose between cancel and
      // close.
      string obPath = "SetButtonState";
      try
      {
        switch (_currentMode)
        {
          // Comment mode and edit mode share these settings: Save is shown and only Save and
          // Cancel are usable.
          case FormMode.newCommentMode:
          case FormMode.editMode:
            btnSave.Visible = true;
            btnSave.Enabled = true;

            btnClose.Text = "&Cancel";
            btnClose.Visible = true;
            btnClose.Enabled = true;

            btnUndoPayment.Enabled = false;

            btnAddComment.Visible = true;
            btnAddComment.Enabled = false;

            break;

          // Save is hidden because nothing is pending.
          case FormMode.noneMode:
            btnSave.Visible = false;
            btnSave.Enabled = false;

            btnClose.Text = "&Close";
            btnClose.Visible = true;
            btnClose.Enabled = true;

            btnUndoPayment.Enabled = false;
            

            btnAddComment.Visible = true;
            btnAddComment.Enabled = true;
            
            break;

          // Save posts the undo and Cancel abandons it. Undo and Add Comment are disabled so the
          // mode cannot change in between.
          case FormMode.unDoPaymentMode:
            btnClose.Text = "&Cancel";
            btnClose.Visible = true;
            btnClose.Enabled = true;

            btnSave.Visible = true;
            btnSave.Enabled = true;

            btnUndoPayment.Enabled = false;
            btnAddComment.Enabled = false;

            btnUndoPayment.Enabled = false;

            break;

          // Save is hidden until the user presses Undo.
          case FormMode.onPaymentRowMode:
            btnClose.Text = "&Close";
            btnClose.Visible = true;
            btnClose.Enabled = true;

            btnSave.Visible = false;
            btnSave.Enabled = false;

            // Undo is offered only on a non-voided payment, adjustment or transfer row, which is
            // the mode CurrentChanged sets.
            btnUndoPayment.Enabled = true;
            btnAddComment.Enabled = true;

            btnUndoPayment.Enabled = true;
   
            break;
        }
      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);
      }
    }

    /// <summary>
    /// The row index must be inside the DataRows range, or an exception is thrown and wrapped. An
    /// empty grid is skipped.
    /// </summary>
    private void SetSelectedRow(int selectedRow)
    {
      // This moves both the grid's current row and its selection to the given index, then scrolls
      // the row into view.
      string obPath = "SetSelectedRow";
      try
      {
        // An empty grid is left alone.
        if (grdMain.DataRows.Count > 0)
        {
          // The current row is set first, and the selection is then made to match it.
          grdMain.CurrentRow = grdMain.DataRows[selectedRow] as DataRow;
          grdMain.SelectedRows.Clear();
          grdMain.SelectedRows.Add(grdMain.CurrentRow);
          grdMain.CurrentRow.BringIntoView();
        }
      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);
      }
    }

    private Boolean ValidateDetails()
    {
      string obPath = "ValidateDetails";
      try
      {
        return true;
      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);
      }
    }
    /// <summary>
    /// In comment or undo mode this acts as Cancel. It rebuilds the mode from the current row and
    /// restores its details without closing the screen.
    /// </summary>
    private void btnClose_Click(object sender, EventArgs e)
    {
      // This is a click handler, so errors are shown rather than rethrown.
      string obPath = "btnClose_Click";
      try
      {
        
        // A mode value of 0 is noneMode, so closing happens only from noneMode or
        // onPaymentRowMode.
        if ( _currentMode != 0  && _currentMode != FormMode.onPaymentRowMode  )
        {
          Int32 serviceLineEventTypeId;
          Boolean voided;

          // The row is read again because the mode being left says nothing about the row's type.
          serviceLineEventTypeId = Convert.ToInt32(((DataRow)grdMain.CurrentRow).Cells["ServiceLineEventTypeId"].Value);
          voided = Convert.ToBoolean(((DataRow)grdMain.CurrentRow).Cells["Voided"].Value);

          // This uses the same type range and voided test as CurrentChanged, so Cancel returns to
          // the mode the row would have had anyway.
          if (serviceLineEventTypeId >= (int)PaymentAdjusmentType.PatientPayment && serviceLineEventTypeId <= (int)PaymentAdjusmentType.BillingCompanyTransfer && voided == false)
          {
            _currentMode = FormMode.onPaymentRowMode;
          }
          else
          {
            _currentMode = FormMode.noneMode;
          }

          UnbindControls();
          SetButtonState();
          SetFormState();
          // Restoring the details replaces the typed comment with the row's stored values, which
          // discards the pending entry.
          SetDetailsFromRow();
        }
        else
        {
          // This calls the class's own Close, which notifies the calling screen before closing the
          // host form.
          Close();
        }
      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        Error.Show(ne);
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, obPath, sqlex));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, obPath, ex));
      }
    }
    /// <summary>
    /// Tells the calling screen that this form is closing before closing the host form with the
    /// stored result.
    /// </summary>
    private void Close()
    {
      // Errors are wrapped and rethrown to btnClose_Click, which shows them.
      string obPath = "Close";
      try
      {
        // Any other ParentControlType is treated as BillingClaimsJournal. A calling screen of
        // another type makes this cast throw.
        if (ParentControlType == "BillingBatchPayments")
        {
          ((BillingBatchPayments)ParentControl).OwnedFormClosed();
        }
        else
        {
          ((BillingClaimsJournal)ParentControl).OwnedFormClosed();

        }

        // The host form must exist. ParentForm is null if this control is not hosted in a form.
        ParentForm.DialogResult = this._dialogResult;
          // The host form is closed with the DialogResult set on the line above.
          ParentForm.Close();
      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);
      }
    }

    /// <summary>
    /// Rebuilds the combo, columns and binding from the current _serviceLine, then reloads the
    /// details from the binding's current event.
    /// </summary>
    public override void RefreshScreen()
    {
      // Unlike Display, this does not refill the labels or reset the mode. It also calls BindGrid
      // and SetDetailsFromRow without the checks Display makes, so _serviceLine and its
      // BindingSource must already exist.
      string obPath = "RefreshScreen()";
      try
      {
        // The combo and columns are rebuilt before BindGrid, which looks up columns by name.
        InitForm();
        InitGrid();
        BindGrid();
        SetButtonState();
        // This reads the new BindingSource's current item, which starts at the first event in the
        // list.
        SetDetailsFromRow();
        // The base screen's refresh runs last, after this screen's data is rebuilt.
        base.RefreshScreen();

      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        throw ne;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, obPath, ex);
      }

    }

    /// <summary>
    /// Undo is enabled only in onPaymentRowMode, so this runs only on a non-voided payment,
    /// adjustment or transfer row.
    /// </summary>
    private void btnUndoPayment_Click(object sender, EventArgs e)
    {

      string obPath = "btnUndoPayment_Click";
      try
      {
        // Undo mode only enables the reason and comment fields. Nothing is posted until Save is
        // pressed.
        _currentMode = FormMode.unDoPaymentMode;
        // The inputs are set before the buttons, as in CurrentChanged.
        SetFormState();
        SetButtonState();


      }
      catch (TortaraException ne)
      {
        ne.CallStack.Push(CLASS_NAME, obPath);
        Error.Show(ne);
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, obPath, sqlex));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, obPath, ex));
      }
    }




    #endregion
  }
}

/*
 * Shows one EDI 835 transmission as a modal picker: the header fields go into labels and the
 * transmission's transaction list goes into a read-only grid, from which the user picks one
 * transaction. Display takes the transmission, then runs InitForm, InitGrid and BindGrid in that
 * order, and blocks in ShowDialog. The Select button or a double-click on a cell reads the
 * BindingSource's current item, stores its TransactionId in SelectedTransId and closes the dialog;
 * Cancel stores 0 instead. Most methods wrap failures in a TortaraException tagged with this class
 * and method name; the two grid event handlers show the error instead of throwing it.
 */
using System;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.EDI.Shared;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for BillingBatchTransDialog.
	/// </summary>
	public class BillingBatchTransDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Used as the form's Name and as the class identifier in every TortaraException and
		/// call-stack entry raised here.
		/// </summary>
		private const string CLASS_NAME = "BillingBatchTransDialog";

		private Tortara.Framework.Controls.NButton btnSelect;
		private Tortara.Framework.Controls.NGroupBox gbTransInfoItems;
		private Tortara.Framework.Controls.NGrid grdMain;

		private System.ComponentModel.IContainer components;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		protected System.Data.DataRowView currentRowView;
		private Xceed.Grid.DataRow currentRow;
		private Xceed.Grid.GroupByRow groupByRow1;
		
		/// <summary>
		/// Set only by Display; InitForm and BindGrid both read it, so RefreshScreen works only
		/// after Display has stored a transmission.
		/// </summary>
		private EDI835TransmissionInfo edi835TransmissionInfo;
		private BindingList<EDI835TransactionInfo>	edi835TransactionInfoList;
		/// <summary>
		/// Recreated on every BindGrid call; its Current item is what the Select button and
		/// double-click read.
		/// </summary>
		private BindingSource bindingSource;
		private Tortara.Framework.Controls.NPanel pnlGrid;
		private Tortara.Framework.Controls.NPanel pnlButtons;
		private Tortara.Framework.Controls.NButton btnCancel;
		private Tortara.Framework.Controls.NPanel pnlTransmissionInfo;
		private Tortara.Framework.Controls.NGroupBox gbTransmissionInfo;
		private Tortara.Framework.Controls.NLabel lblReceiverIdValue;
		private Tortara.Framework.Controls.NLabel lblSenderIdValue;
		private Tortara.Framework.Controls.NLabel lblReceiverId;
		private Tortara.Framework.Controls.NLabel lblSenderId;
		private Tortara.Framework.Controls.NLabel lblInterchangeDateValue;
		private Tortara.Framework.Controls.NLabel lblInterchangeDate;
		private Tortara.Framework.Controls.NLabel lblInterchangeControlValue;
		private Tortara.Framework.Controls.NLabel lblInterchangeControl;
		private Tortara.Framework.Controls.NLabel lblTransStatus;
		private Tortara.Framework.Controls.NLabel lblTransStatusValue;

		/// <summary>
		/// The dialog's result for the caller: the chosen TransactionId, or 0 after Cancel. Closing
		/// the window any other way leaves whatever value it already held, which is 0 on a new
		/// instance.
		/// </summary>
		private Int32	selectedTransId;
		public Int32 SelectedTransId
		{
			get { return selectedTransId; }
			set { selectedTransId = value; }
		}

		/// <summary>
		/// Only builds the controls; no data is shown until Display is called.
		/// </summary>
		public BillingBatchTransDialog()
        {
			InitializeComponent();
		}
		
		/// <summary>
		/// Lays out the transmission header labels at the top, the grid panel in the middle and the
		/// buttons at the bottom. The group-by header row added to the grid here is dropped again
		/// by InitGrid, which keeps only the column manager row.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnSelect = new Tortara.Framework.Controls.NButton();
			this.gbTransInfoItems = new Tortara.Framework.Controls.NGroupBox();
			this.grdMain = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.pnlGrid = new Tortara.Framework.Controls.NPanel();
			this.pnlButtons = new Tortara.Framework.Controls.NPanel();
			this.btnCancel = new Tortara.Framework.Controls.NButton();
			this.pnlTransmissionInfo = new Tortara.Framework.Controls.NPanel();
			this.gbTransmissionInfo = new Tortara.Framework.Controls.NGroupBox();
			this.lblTransStatusValue = new Tortara.Framework.Controls.NLabel();
			this.lblTransStatus = new Tortara.Framework.Controls.NLabel();
			this.lblReceiverIdValue = new Tortara.Framework.Controls.NLabel();
			this.lblSenderIdValue = new Tortara.Framework.Controls.NLabel();
			this.lblReceiverId = new Tortara.Framework.Controls.NLabel();
			this.lblSenderId = new Tortara.Framework.Controls.NLabel();
			this.lblInterchangeDateValue = new Tortara.Framework.Controls.NLabel();
			this.lblInterchangeDate = new Tortara.Framework.Controls.NLabel();
			this.lblInterchangeControlValue = new Tortara.Framework.Controls.NLabel();
			this.lblInterchangeControl = new Tortara.Framework.Controls.NLabel();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.pnlGrid.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.pnlTransmissionInfo.SuspendLayout();
			this.gbTransmissionInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnSelect
			// 
			this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelect.AssociatedLabel = null;
			this.btnSelect.AssociatedMenuName = null;
			this.btnSelect.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
			this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSelect.Location = new System.Drawing.Point(508, 12);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Required = false;
			this.btnSelect.Size = new System.Drawing.Size(120, 24);
			this.btnSelect.TabIndex = 1;
			this.btnSelect.Text = "&Select Transaction";
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// gbTransInfoItems
			// 
			this.gbTransInfoItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			            | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.gbTransInfoItems.AssociatedLabel = null;
			this.gbTransInfoItems.CanGrowHorizontally = false;
			this.gbTransInfoItems.CanGrowVertically = false;
			this.gbTransInfoItems.FixedHeight = 0D;
			this.gbTransInfoItems.FixedWidth = 0D;
			this.gbTransInfoItems.HeightFactor = 1D;
			this.gbTransInfoItems.Location = new System.Drawing.Point(4, 3);
			this.gbTransInfoItems.Name = "gbTransInfoItems";
			this.gbTransInfoItems.Required = false;
			this.gbTransInfoItems.Size = new System.Drawing.Size(778, 432);
			this.gbTransInfoItems.TabIndex = 13;
			this.gbTransInfoItems.TabStop = false;
			this.gbTransInfoItems.Text = "Service Line Items";
			this.gbTransInfoItems.WidthFactor = 1D;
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
			this.grdMain.Location = new System.Drawing.Point(0, 3);
			this.grdMain.Name = "grdMain";
			this.grdMain.ReadOnly = true;
			this.grdMain.RowSelectorPane.Visible = false;
			this.grdMain.ScrollBars = Xceed.Grid.GridScrollBars.None;
			this.grdMain.SelectionBackColor = System.Drawing.Color.SteelBlue;
			this.grdMain.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdMain.Size = new System.Drawing.Size(753, 256);
			this.grdMain.TabIndex = 0;
			this.grdMain.TabStop = false;
			this.grdMain.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// pnlGrid
			// 
			this.pnlGrid.AssociatedLabel = null;
			this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
			this.pnlGrid.CanGrowHorizontally = false;
			this.pnlGrid.CanGrowVertically = false;
			this.pnlGrid.Controls.Add(this.grdMain);
			this.pnlGrid.FixedHeight = 0D;
			this.pnlGrid.FixedWidth = 0D;
			this.pnlGrid.HeightFactor = 1D;
			this.pnlGrid.Location = new System.Drawing.Point(14, 135);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Required = false;
			this.pnlGrid.Size = new System.Drawing.Size(756, 262);
			this.pnlGrid.TabIndex = 2;
			this.pnlGrid.WidthFactor = 1D;
			// 
			// pnlButtons
			// 
			this.pnlButtons.AssociatedLabel = null;
			this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
			this.pnlButtons.CanGrowHorizontally = false;
			this.pnlButtons.CanGrowVertically = false;
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Controls.Add(this.btnSelect);
			this.pnlButtons.FixedHeight = 0D;
			this.pnlButtons.FixedWidth = 0D;
			this.pnlButtons.HeightFactor = 1D;
			this.pnlButtons.Location = new System.Drawing.Point(13, 403);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Required = false;
			this.pnlButtons.Size = new System.Drawing.Size(757, 47);
			this.pnlButtons.TabIndex = 3;
			this.pnlButtons.WidthFactor = 1D;
			// 
			// btnCancel
			// 
			this.btnCancel.AssociatedLabel = null;
			this.btnCancel.AssociatedMenuName = null;
			this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.AddNew;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(634, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Required = false;
			this.btnCancel.Size = new System.Drawing.Size(120, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel Load";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pnlTransmissionInfo
			// 
			this.pnlTransmissionInfo.AssociatedLabel = null;
			this.pnlTransmissionInfo.BackColor = System.Drawing.Color.Transparent;
			this.pnlTransmissionInfo.CanGrowHorizontally = false;
			this.pnlTransmissionInfo.CanGrowVertically = false;
			this.pnlTransmissionInfo.Controls.Add(this.gbTransmissionInfo);
			this.pnlTransmissionInfo.FixedHeight = 0D;
			this.pnlTransmissionInfo.FixedWidth = 0D;
			this.pnlTransmissionInfo.HeightFactor = 1D;
			this.pnlTransmissionInfo.Location = new System.Drawing.Point(15, 11);
			this.pnlTransmissionInfo.Name = "pnlTransmissionInfo";
			this.pnlTransmissionInfo.Required = false;
			this.pnlTransmissionInfo.Size = new System.Drawing.Size(755, 118);
			this.pnlTransmissionInfo.TabIndex = 4;
			this.pnlTransmissionInfo.WidthFactor = 1D;
			// 
			// gbTransmissionInfo
			// 
			this.gbTransmissionInfo.AssociatedLabel = null;
			this.gbTransmissionInfo.CanGrowHorizontally = false;
			this.gbTransmissionInfo.CanGrowVertically = false;
			this.gbTransmissionInfo.Controls.Add(this.lblTransStatusValue);
			this.gbTransmissionInfo.Controls.Add(this.lblTransStatus);
			this.gbTransmissionInfo.Controls.Add(this.lblReceiverIdValue);
			this.gbTransmissionInfo.Controls.Add(this.lblSenderIdValue);
			this.gbTransmissionInfo.Controls.Add(this.lblReceiverId);
			this.gbTransmissionInfo.Controls.Add(this.lblSenderId);
			this.gbTransmissionInfo.Controls.Add(this.lblInterchangeDateValue);
			this.gbTransmissionInfo.Controls.Add(this.lblInterchangeDate);
			this.gbTransmissionInfo.Controls.Add(this.lblInterchangeControlValue);
			this.gbTransmissionInfo.Controls.Add(this.lblInterchangeControl);
			this.gbTransmissionInfo.FixedHeight = 0D;
			this.gbTransmissionInfo.FixedWidth = 0D;
			this.gbTransmissionInfo.HeightFactor = 1D;
			this.gbTransmissionInfo.Location = new System.Drawing.Point(1, 1);
			this.gbTransmissionInfo.Name = "gbTransmissionInfo";
			this.gbTransmissionInfo.Required = false;
			this.gbTransmissionInfo.Size = new System.Drawing.Size(751, 114);
			this.gbTransmissionInfo.TabIndex = 0;
			this.gbTransmissionInfo.TabStop = false;
			this.gbTransmissionInfo.Text = "Transmission Information";
			this.gbTransmissionInfo.WidthFactor = 1D;
			// 
			// lblTransStatusValue
			// 
			this.lblTransStatusValue.AssociatedLabel = null;
			this.lblTransStatusValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTransStatusValue.IsDataLabel = false;
			this.lblTransStatusValue.Location = new System.Drawing.Point(120, 58);
			this.lblTransStatusValue.Name = "lblTransStatusValue";
			this.lblTransStatusValue.Required = false;
			this.lblTransStatusValue.Size = new System.Drawing.Size(620, 50);
			this.lblTransStatusValue.TabIndex = 9;
			// 
			// lblTransStatus
			// 
			this.lblTransStatus.AssociatedLabel = null;
			this.lblTransStatus.AutoSize = true;
			this.lblTransStatus.IsDataLabel = false;
			this.lblTransStatus.Location = new System.Drawing.Point(9, 58);
			this.lblTransStatus.Name = "lblTransStatus";
			this.lblTransStatus.Required = false;
			this.lblTransStatus.Size = new System.Drawing.Size(104, 13);
			this.lblTransStatus.TabIndex = 8;
			this.lblTransStatus.Text = "Transmission Status:";
			// 
			// lblReceiverIdValue
			// 
			this.lblReceiverIdValue.AssociatedLabel = null;
			this.lblReceiverIdValue.AutoSize = true;
			this.lblReceiverIdValue.IsDataLabel = false;
			this.lblReceiverIdValue.Location = new System.Drawing.Point(450, 38);
			this.lblReceiverIdValue.Name = "lblReceiverIdValue";
			this.lblReceiverIdValue.Required = false;
			this.lblReceiverIdValue.Size = new System.Drawing.Size(0, 13);
			this.lblReceiverIdValue.TabIndex = 7;
			// 
			// lblSenderIdValue
			// 
			this.lblSenderIdValue.AssociatedLabel = null;
			this.lblSenderIdValue.AutoSize = true;
			this.lblSenderIdValue.IsDataLabel = false;
			this.lblSenderIdValue.Location = new System.Drawing.Point(450, 18);
			this.lblSenderIdValue.Name = "lblSenderIdValue";
			this.lblSenderIdValue.Required = false;
			this.lblSenderIdValue.Size = new System.Drawing.Size(0, 13);
			this.lblSenderIdValue.TabIndex = 6;
			// 
			// lblReceiverId
			// 
			this.lblReceiverId.AssociatedLabel = null;
			this.lblReceiverId.AutoSize = true;
			this.lblReceiverId.IsDataLabel = false;
			this.lblReceiverId.Location = new System.Drawing.Point(377, 38);
			this.lblReceiverId.Name = "lblReceiverId";
			this.lblReceiverId.Required = false;
			this.lblReceiverId.Size = new System.Drawing.Size(65, 13);
			this.lblReceiverId.TabIndex = 5;
			this.lblReceiverId.Text = "Receiver Id:";
			// 
			// lblSenderId
			// 
			this.lblSenderId.AssociatedLabel = null;
			this.lblSenderId.AutoSize = true;
			this.lblSenderId.IsDataLabel = false;
			this.lblSenderId.Location = new System.Drawing.Point(377, 18);
			this.lblSenderId.Name = "lblSenderId";
			this.lblSenderId.Required = false;
			this.lblSenderId.Size = new System.Drawing.Size(56, 13);
			this.lblSenderId.TabIndex = 4;
			this.lblSenderId.Text = "Sender Id:";
			// 
			// lblInterchangeDateValue
			// 
			this.lblInterchangeDateValue.AssociatedLabel = null;
			this.lblInterchangeDateValue.AutoSize = true;
			this.lblInterchangeDateValue.IsDataLabel = false;
			this.lblInterchangeDateValue.Location = new System.Drawing.Point(155, 38);
			this.lblInterchangeDateValue.Name = "lblInterchangeDateValue";
			this.lblInterchangeDateValue.Required = false;
			this.lblInterchangeDateValue.Size = new System.Drawing.Size(0, 13);
			this.lblInterchangeDateValue.TabIndex = 3;
			// 
			// lblInterchangeDate
			// 
			this.lblInterchangeDate.AssociatedLabel = null;
			this.lblInterchangeDate.AutoSize = true;
			this.lblInterchangeDate.IsDataLabel = false;
			this.lblInterchangeDate.Location = new System.Drawing.Point(9, 38);
			this.lblInterchangeDate.Name = "lblInterchangeDate";
			this.lblInterchangeDate.Required = false;
			this.lblInterchangeDate.Size = new System.Drawing.Size(93, 13);
			this.lblInterchangeDate.TabIndex = 2;
			this.lblInterchangeDate.Text = "Interchange Date:";
			// 
			// lblInterchangeControlValue
			// 
			this.lblInterchangeControlValue.AssociatedLabel = null;
			this.lblInterchangeControlValue.AutoSize = true;
			this.lblInterchangeControlValue.IsDataLabel = false;
			this.lblInterchangeControlValue.Location = new System.Drawing.Point(155, 18);
			this.lblInterchangeControlValue.Name = "lblInterchangeControlValue";
			this.lblInterchangeControlValue.Required = false;
			this.lblInterchangeControlValue.Size = new System.Drawing.Size(0, 13);
			this.lblInterchangeControlValue.TabIndex = 1;
			// 
			// lblInterchangeControl
			// 
			this.lblInterchangeControl.AssociatedLabel = null;
			this.lblInterchangeControl.AutoSize = true;
			this.lblInterchangeControl.IsDataLabel = false;
			this.lblInterchangeControl.Location = new System.Drawing.Point(9, 18);
			this.lblInterchangeControl.Name = "lblInterchangeControl";
			this.lblInterchangeControl.Required = false;
			this.lblInterchangeControl.Size = new System.Drawing.Size(146, 13);
			this.lblInterchangeControl.TabIndex = 0;
			this.lblInterchangeControl.Text = "Interchange Control Number: ";
			// 
			// BillingBatchTransDialog
			// 
			this.ClientSize = new System.Drawing.Size(784, 461);
			this.Controls.Add(this.pnlTransmissionInfo);
			this.Controls.Add(this.pnlButtons);
			this.Controls.Add(this.pnlGrid);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = CLASS_NAME;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Batch Payments 835 Transaction Selection";
			
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.pnlGrid.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.pnlTransmissionInfo.ResumeLayout(false);
			this.gbTransmissionInfo.ResumeLayout(false);
			this.gbTransmissionInfo.PerformLayout();
			this.ResumeLayout(false);
		}
		
		private void SetSecurity()
		{
		}

		/// <summary>
		/// Callers read SelectedTransId after this returns, because ShowDialog blocks until a
		/// button or a double-click closes the form.
		/// </summary>
		public void Display(params object[] arguments)
		{
			string	CALLING_METHOD = "Display()";
		
			try 
			{
				// The first argument must be the EDI835TransmissionInfo to show. A missing or
				// wrongly typed argument ends up wrapped in a TortaraException by the general
				// catch below.
				edi835TransmissionInfo = (EDI835TransmissionInfo)arguments[0];

				// InitGrid must run before BindGrid: it clears out old columns and declares the
				// named columns that BindGrid later looks up by name.
				InitForm();
				InitGrid();
				BindGrid();
				SetDetailsFromRow();

				ShowDialog();
			}
			catch (TortaraException exc) 
			{
				// A TortaraException gets this frame pushed onto its call stack and is
				// rethrown. Any other exception is wrapped with an empty message and this class
				// and method name.
				exc.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw exc;
			}
			catch (SqlException exc) 
			{
				// SQL failures are wrapped the same way as other exceptions, with an empty message
				// and this class and method name.
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
			catch(Exception exc) 
			{							
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
		}
		
		/// <summary>
		/// Copies the transmission's header fields into the value labels beside their captions.
		/// </summary>
		private void InitForm()
		{
			string	CALLING_METHOD = "InitForm";
			
			try 
			{
				this.Cursor = Cursors.WaitCursor;

				lblInterchangeControlValue.Text = edi835TransmissionInfo.TransmissionInterchangeControlNumber;
				lblInterchangeDateValue.Text = edi835TransmissionInfo.TransmissionDate.ToString();
				lblSenderIdValue.Text = edi835TransmissionInfo.TransmissionSenderId;
				lblReceiverIdValue.Text = edi835TransmissionInfo.TransmissionReceiverId;
				lblTransStatusValue.Text = edi835TransmissionInfo.TransmissionStatus;
			}
			catch (TortaraException exc) 
			{
				exc.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw exc;
			}
			catch (SqlException exc) 
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
			catch(Exception exc) 
			{							
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
			finally
			{
				// Runs on success and on failure alike, so the wait cursor set above never stays
				// on the form.
				this.Cursor = Cursors.Default;
			}
		}
		private void LoadListAndCombos()
		{
		}
		
		/// <summary>
		/// Resets bindings, rows, columns and header rows, so repeated calls through RefreshScreen
		/// always start from an empty grid. It then declares twelve columns bound by property name
		/// to the transaction items.
		/// </summary>
		private void InitGrid()
		{
			string	CALLING_METHOD = "InitGrid";
			
			try 
			{
				this.grdMain.DataBindings.Clear();
				this.grdMain.DataRows.Clear();
				this.grdMain.Columns.Clear();
				this.grdMain.FixedHeaderRows.Clear();
				// Only the column manager row comes back; the group-by row from
				// InitializeComponent is not re-added.
				this.grdMain.FixedHeaderRows.Add(columnManagerRow1);

				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("FunctionalGroupDate"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("FunctionalGroupControlNumber"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransactionPayerName"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransactionReferenceIdentification"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransactionDate"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransmissionId"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("FunctionalGroupId"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransactionId"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransmissionSenderId"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransmissionReceiverId"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransmissionInterchangeControlNumber"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransmissionDate"));
			}
			catch (TortaraException exc) 
			{
				exc.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw exc;
			}
			catch (SqlException exc) 
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
			catch(Exception exc) 
			{							
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
		}
		
		/// <summary>
		/// Binds the transmission's transaction list to the grid through a fresh BindingSource,
		/// then shows five columns and hides the rest. A column name that is not found returns null
		/// here, and the resulting exception is wrapped by the catch blocks below.
		/// </summary>
		private void BindGrid()
		{
			string	CALLING_METHOD = "BindGrid";
			
			try 
			{
				// BeginInit is paired with EndInit near the end, so the column changes below are
				// applied together.
				this.grdMain.BeginInit();
				
				bindingSource = new BindingSource();
				// The handler is attached before DataSource is assigned, so a current-item change
				// raised by that assignment can also reach bindingSource_CurrentChanged.
				bindingSource.CurrentChanged += new System.EventHandler(bindingSource_CurrentChanged);

				bindingSource.DataSource = edi835TransmissionInfo.EDI835TransactionInfoList;
				this.grdMain.DataBindings.Clear();
				this.grdMain.DataSource = bindingSource;
				this.grdMain.Refresh();

				// Hides every column first, so only the five columns switched on below are shown.
				foreach (Xceed.Grid.Column column in this.grdMain.Columns)
				{
					column.Visible = false;
				}

				// Visible order left to right: Payer Name, Service Date Range, Transaction Pay
				// Date, Transaction Ref ID, Func Grp #.
				this.grdMain.Columns["TransactionPayerName"].VisibleIndex = 1;
				this.grdMain.Columns["TransactionPayerName"].Visible = true;
				this.grdMain.Columns["TransactionPayerName"].Title = "Payer Name";
				this.grdMain.Columns["TransactionPayerName"].Width = 310;

				this.grdMain.Columns["TransactionServiceDateRange"].VisibleIndex = 2;
				this.grdMain.Columns["TransactionServiceDateRange"].Visible = true;
				this.grdMain.Columns["TransactionServiceDateRange"].Title = "Service Date Range";
				this.grdMain.Columns["TransactionServiceDateRange"].Width = 125;

				// A new DateTimeFormatInfo is culture-invariant; only the current culture's short
				// date pattern is copied into it. The "d" specifier therefore follows the local
				// field order, while a "/" in that pattern is printed with the invariant
				// separator.
				System.Globalization.DateTimeFormatInfo dtFormat = new System.Globalization.DateTimeFormatInfo();
				dtFormat.ShortDatePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

				this.grdMain.Columns["TransactionDate"].VisibleIndex = 3;
				this.grdMain.Columns["TransactionDate"].Visible = true;
				this.grdMain.Columns["TransactionDate"].Title = "Transaction Pay Date";
				this.grdMain.Columns["TransactionDate"].FormatSpecifier = "d";
				this.grdMain.Columns["TransactionDate"].FormatProvider = dtFormat;
				this.grdMain.Columns["TransactionDate"].Width = 120;

				this.grdMain.Columns["TransactionReferenceIdentification"].VisibleIndex = 4;
				this.grdMain.Columns["TransactionReferenceIdentification"].Visible = true;
				this.grdMain.Columns["TransactionReferenceIdentification"].Title = "Transaction Ref ID";
				this.grdMain.Columns["TransactionReferenceIdentification"].Width = 120;

				this.grdMain.Columns["FunctionalGroupControlNumber"].VisibleIndex = 5;
				this.grdMain.Columns["FunctionalGroupControlNumber"].Visible = true;
				this.grdMain.Columns["FunctionalGroupControlNumber"].Title = "Func Grp #";
				this.grdMain.Columns["FunctionalGroupControlNumber"].Width = 75;

				// The remaining columns stay bound but hidden, each with VisibleIndex 0.
				this.grdMain.Columns["TransmissionInterchangeControlNumber"].VisibleIndex = 0;
				this.grdMain.Columns["TransmissionInterchangeControlNumber"].Visible = false;
				this.grdMain.Columns["TransmissionInterchangeControlNumber"].Title = "Interchange Control #";
				this.grdMain.Columns["TransmissionInterchangeControlNumber"].Width = 135;

				this.grdMain.Columns["TransmissionDate"].VisibleIndex = 0;
				this.grdMain.Columns["TransmissionDate"].Visible = false;
				this.grdMain.Columns["TransmissionDate"].Title = "Transmission Date";
				this.grdMain.Columns["TransmissionDate"].Width = 100;

				this.grdMain.Columns["FunctionalGroupDate"].VisibleIndex = 0;
				this.grdMain.Columns["FunctionalGroupDate"].Visible = false;
				this.grdMain.Columns["FunctionalGroupDate"].Title = "Functional Group Date";
				this.grdMain.Columns["FunctionalGroupDate"].Width = 130;

				this.grdMain.Columns["TransmissionSenderId"].VisibleIndex = 0;
				this.grdMain.Columns["TransmissionSenderId"].Visible = false;
				this.grdMain.Columns["TransmissionSenderId"].Title = "Sender ID";
				this.grdMain.Columns["TransmissionSenderId"].Width = 130;

				this.grdMain.Columns["TransmissionReceiverId"].VisibleIndex = 0;
				this.grdMain.Columns["TransmissionReceiverId"].Visible = false;
				this.grdMain.Columns["TransmissionReceiverId"].Title = "Receiver ID";
				this.grdMain.Columns["TransmissionReceiverId"].Width = 130;

				this.grdMain.Columns["TransmissionId"].VisibleIndex = 0;
				this.grdMain.Columns["TransmissionId"].Visible = false;
				this.grdMain.Columns["FunctionalGroupId"].VisibleIndex = 0;
				this.grdMain.Columns["FunctionalGroupId"].Visible = false;
				this.grdMain.Columns["TransactionId"].VisibleIndex = 0;
				this.grdMain.Columns["TransactionId"].Visible = false;
				
				// Only when the list has rows: the first row is selected and recorded as
				// currentRow. An empty list leaves no selection.
				if (this.grdMain.DataRows.Count > 0)
				{	//always make sure we have a selected row
					this.grdMain.SelectedRows.Clear();
					this.grdMain.SelectedRows.Add(this.grdMain.DataRows[0]);
					currentRow = (Xceed.Grid.DataRow)this.grdMain.CurrentRow;
				}
				this.grdMain.EndInit();
				this.grdMain.Refresh();
				// Runs on every bind; CaptureGridEvents removes each handler before adding it, so
				// repeated binds do not stack double-click handlers.
				CaptureGridEvents();
				
			}
			catch (TortaraException exc) 
			{
				exc.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw exc;
			}
			catch (SqlException exc) 
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
			catch(Exception exc) 
			{							
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
		}

		private void BindControls()
		{
		}

		/// <summary>
		/// Errors are shown through Error.Show and not rethrown, so a failure while the current row
		/// changes does not escape the binding event.
		/// </summary>
		private void bindingSource_CurrentChanged(object sender, EventArgs e)
		{
			string	CALLING_METHOD = "bindingSource_CurrentChanged";
	     
			try 
			{
				SetDetailsFromRow();
			}
			catch (TortaraException exc) 
			{
				exc.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				Tortara.Framework.Common.Error.Show(exc);
			}
			catch (SqlException exc) 
			{
				Tortara.Framework.Common.Error.Show(
					new TortaraException("", CLASS_NAME, CALLING_METHOD, exc));
			}
			catch(Exception exc) 
			{							
				Tortara.Framework.Common.Error.Show(
					new TortaraException("", CLASS_NAME, CALLING_METHOD, exc));
			}
		}

		private void SetDetailsFromRow()
		{
		}

		private void SetRowFromDetails()
		{
		}

		private void UnbindControls()
		{
		}

		private void ClearDetails()
		{
		}

		/// <summary>
		/// Repeats Display's setup steps without showing the dialog again. It depends on the
		/// transmission field already set by Display.
		/// </summary>
		public void RefreshScreen()
		{
			string	CALLING_METHOD = "RefreshScreen()";
			
			try 
			{
				InitForm();
				InitGrid();
				BindGrid();
				SetDetailsFromRow();
			}
			catch (TortaraException exc) 
			{
				exc.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw exc;
			}
			catch (SqlException exc) 
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
			catch(Exception exc) 
			{							
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
		}
		
		/// <summary>
		/// Takes the BindingSource's current item as the chosen transaction and closes the dialog.
		/// </summary>
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			string	CALLING_METHOD = "btnSelect_Click()";
			
			try 
			{
				// With an empty list, Current is null, so reading TransactionId fails and the
				// error is wrapped by the catch blocks and rethrown from the click handler.
				SelectedTransId = ((EDI835TransactionInfo)bindingSource.Current).TransactionId;
				this.Close();
			}
			catch (TortaraException exc) 
			{
				exc.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw exc;
			}
			catch (SqlException exc) 
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
			catch(Exception exc) 
			{							
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
		}

		/// <summary>
		/// Stores 0 so the caller can tell that no transaction was chosen.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			string	CALLING_METHOD = "btnCancel_Click()";
			
			try 
			{
				SelectedTransId = 0;
				this.Close();
			}
			catch (TortaraException exc) 
			{
				exc.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw exc;
			}
			catch (SqlException exc) 
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
			catch(Exception exc) 
			{							
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
		}

		/// <summary>
		/// Does the same as the Select button, but shows errors with Error.Show rather than
		/// rethrowing them.
		/// </summary>
		private void gridRowDouble_Click(object sender, EventArgs e)
		{
			string	CALLING_METHOD = "gridRowDouble_Click";
		
			try 
			{
				SelectedTransId = ((EDI835TransactionInfo)bindingSource.Current).TransactionId;
				Close();
			}
			catch (TortaraException exc) 
			{
				exc.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				Tortara.Framework.Common.Error.Show(exc);
			}
			catch (SqlException exc) 
			{
				Tortara.Framework.Common.Error.Show(
					new TortaraException("", CLASS_NAME, CALLING_METHOD, exc));
			}
			catch(Exception exc) 
			{							
				Tortara.Framework.Common.Error.Show(
					new TortaraException("", CLASS_NAME, CALLING_METHOD, exc));
			}

		}

		/// <summary>
		/// Attaches the double-click handler to every cell of the grid's data row template.
		/// </summary>
		private void CaptureGridEvents()
		{
			string	CALLING_METHOD = "CaptureGridEvents()";
		
			try 
			{
				foreach (Xceed.Grid.DataCell cell in grdMain.DataRowTemplate.Cells)
				{
					// Removing before adding means each call leaves exactly one subscription per
					// cell, even though BindGrid calls this on every bind.
					cell.DoubleClick -= gridRowDouble_Click;
					cell.DoubleClick += gridRowDouble_Click;
				}
			}
			catch (TortaraException exc) 
			{
				exc.CallStack.Push(CLASS_NAME, CALLING_METHOD);
				throw exc;
			}
			catch (SqlException exc) 
			{
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
			catch(Exception exc) 
			{							
				throw new TortaraException("", CLASS_NAME, CALLING_METHOD, exc);
			}
		}
	}
}

/*
 * Shows a modal window that lists the EDI 835 transaction records handed in by the caller and
 * reports which one the user picked through SelectedTransId. Display stores the list, sets the
 * heading text, rebuilds the grid's thirteen bound columns and binds them to the list through a
 * BindingSource, then blocks in ShowDialog. The Select button and a double-click on a data cell
 * read the BindingSource's current item, store its TransactionId and close the form; Cancel stores
 * 0 and closes. Setup errors are rethrown as TortaraException with this class and method pushed
 * onto its call stack, while errors in the binding and double-click handlers are shown with
 * Error.Show instead.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using Xceed.Grid;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.WebAPI.EDI.Shared;

namespace Solsalio.Client
{
	/// <summary>
	///  Displays the given list of previously stored 835 Transactions
	///  Allows user to select a Transaction from the list of Transactions to load into Batch Payment Screen
	/// </summary>
	public class BillingBatchAllTransDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Used as the form's Name and as the class name recorded in every TortaraException and
		/// call stack entry raised here.
		/// </summary>
		private const string CLASS_NAME = "BillingBatchAllTransDialog";		

		private Tortara.Framework.Controls.NButton btnSelect;
		private Tortara.Framework.Controls.NGroupBox gbTransInfoItems;
		private Tortara.Framework.Controls.NGrid grdMain;
		private System.ComponentModel.IContainer components;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		protected System.Data.DataRowView currentRowView;
		private Xceed.Grid.DataRow currentRow;
		
		/// <summary>
		/// Written only by the Select, Cancel and double-click handlers. Cancel, or Select with no
		/// current item, stores 0. Closing the window from its title bar writes nothing, so the
		/// value stays whatever it held before Display was called.
		/// </summary>
		private int selectedTransId;
		public int SelectedTransId
		{
			get { return selectedTransId; }
			set { selectedTransId = value; }
		}

		private Xceed.Grid.GroupByRow groupByRow1;

        /// <summary>
        /// Set from the first argument of Display and used as the BindingSource's data source in
        /// BindGrid. RefreshScreen rebinds this same list, so it must have been set by an earlier
        /// Display.
        /// </summary>
        private System.Collections.Generic.List<EDI835TransactionInfo> edi835TransactionInfoList;

		/// <summary>
		/// Created anew on each BindGrid call. Its Current item is what the Select button and the
		/// double-click handler read the TransactionId from.
		/// </summary>
		private System.Windows.Forms.BindingSource bindingSource;
		private Tortara.Framework.Controls.NPanel pnlGrid;
		private Tortara.Framework.Controls.NPanel pnlButtons;
		private Tortara.Framework.Controls.NButton btnCancel;
		private Tortara.Framework.Controls.NLabel lblAllTransDialog;
		private Tortara.Framework.Controls.NPanel pnlTopLabel;

		#region Constructors

		public BillingBatchAllTransDialog()
		{
			InitializeComponent();
		}
		#endregion // Constructors

		/// <summary>
		/// Builds the fixed dialog layout: a top panel with the heading label, a grid panel and a
		/// button panel, centred over the parent. The grid header rows added here are replaced by
		/// InitGrid, which keeps only the column manager row.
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
            this.lblAllTransDialog = new Tortara.Framework.Controls.NLabel();
            this.pnlTopLabel = new Tortara.Framework.Controls.NPanel();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlGrid.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlTopLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect.AssociatedLabel = null;
            this.btnSelect.AssociatedMenuName = null;
            this.btnSelect.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelect.Location = new System.Drawing.Point(508, 3);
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
            this.gbTransInfoItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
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
            this.grdMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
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
            this.grdMain.Size = new System.Drawing.Size(753, 329);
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
            this.pnlGrid.Location = new System.Drawing.Point(14, 62);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(756, 335);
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
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Add;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(634, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(120, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel Load";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblAllTransDialog
            // 
            this.lblAllTransDialog.AssociatedLabel = null;
            this.lblAllTransDialog.AutoSize = true;
            this.lblAllTransDialog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAllTransDialog.IsDataLabel = false;
            this.lblAllTransDialog.Location = new System.Drawing.Point(2, 2);
            this.lblAllTransDialog.Name = "lblAllTransDialog";
            this.lblAllTransDialog.Required = false;
            this.lblAllTransDialog.Size = new System.Drawing.Size(0, 19);
            this.lblAllTransDialog.TabIndex = 4;
            this.lblAllTransDialog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAllTransDialog.UseCompatibleTextRendering = true;
            // 
            // pnlTopLabel
            // 
            this.pnlTopLabel.AssociatedLabel = null;
            this.pnlTopLabel.BackColor = System.Drawing.Color.Transparent;
            this.pnlTopLabel.CanGrowHorizontally = false;
            this.pnlTopLabel.CanGrowVertically = false;
            this.pnlTopLabel.Controls.Add(this.lblAllTransDialog);
            this.pnlTopLabel.FixedHeight = 0D;
            this.pnlTopLabel.FixedWidth = 0D;
            this.pnlTopLabel.HeightFactor = 1D;
            this.pnlTopLabel.Location = new System.Drawing.Point(14, 11);
            this.pnlTopLabel.Name = "pnlTopLabel";
            this.pnlTopLabel.Required = false;
            this.pnlTopLabel.Size = new System.Drawing.Size(752, 45);
            this.pnlTopLabel.TabIndex = 5;
            this.pnlTopLabel.WidthFactor = 1D;
            // 
            // BillingBatchAllTransDialog
            // 
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.pnlTopLabel);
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
            this.pnlTopLabel.ResumeLayout(false);
            this.pnlTopLabel.PerformLayout();
            this.ResumeLayout(false);

		}

		private void SetSecurity()
		{
		}

		#region Public Methods
		/// <summary>
		/// Only arguments[0] is read; further arguments are ignored. The call order matters.
		/// InitGrid must create the named columns before BindGrid looks them up by name, or the
		/// indexer lookups there fail. ShowDialog runs last, so the grid is fully set up before the
		/// user sees it.
		/// </summary>
		public void Display(params object[] arguments)
		{
			string CURRENT_METHOD_NAME = "Display()";
			try
			{
				// arguments[0] must be a List<EDI835TransactionInfo>. A missing argument or a
				// different type throws here, and the catch below rethrows it as a
				// TortaraException.
				edi835TransactionInfoList = (List<EDI835TransactionInfo>)arguments[0];

				InitForm();
				InitGrid();
				BindGrid();
				SetDetailsFromRow();

				// Blocks until a button or double-click handler calls Close. SelectedTransId is
				// only meaningful to the caller after this returns.
				this.ShowDialog();
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException err)
			{
				// Adds this level to the existing exception's call stack and passes the same
				// exception on, so the caller sees the chain of methods it went through.
				err.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
				throw err;
			}
			catch (Microsoft.Data.SqlClient.SqlException SQLerr)
			{
				// SQL and other exceptions are wrapped with an empty message. The class and method
				// name are recorded on the new TortaraException.
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, SQLerr);
			}
			catch(Exception err)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, err);
			}
		}
		#endregion // Public Methods

		#region Private Methods
		//Private methods
		private void InitForm()
		{
			string CURRENT_METHOD_NAME = "InitForm";
			try
			{
                // The wait cursor is shown only for this method. The finally block restores the
                // default cursor even if setting the label throws.
                this.Cursor = Cursors.WaitCursor;

				// With AutoSize on, the maximum size makes the long heading wrap at 750 pixels
				// wide instead of growing past the 752 pixel top panel. Its height is capped at 65
				// pixels.
				lblAllTransDialog.MaximumSize = new System.Drawing.Size(750, 65);
				lblAllTransDialog.AutoSize = true;
				lblAllTransDialog.Text = "The Following is a list of Transactions that were previously stored in Solsalio. Please select a Transaction to load into Batch Payments.";
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException ndex)
			{
				ndex.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
				throw ndex;
			}
			catch (Microsoft.Data.SqlClient.SqlException SQLerr)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, SQLerr);
			}
			catch(Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, CURRENT_METHOD_NAME, ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void LoadListAndCombos()
		{
		}

		//Initialize the Grid
        private void InitGrid()
        {
            string CURRENT_METHOD_NAME = "InitGrid";
            try
            {
                // Clearing bindings, rows, columns and header rows first lets RefreshScreen run
                // this again without adding a second set of thirteen columns.
                grdMain.DataBindings.Clear();
                grdMain.DataRows.Clear();
                grdMain.Columns.Clear();
                grdMain.FixedHeaderRows.Clear();
                // Only the column manager row is put back, so the group-by row from the designer
                // is no longer shown after this point.
                grdMain.FixedHeaderRows.Add(columnManagerRow1);

                // Each name is the field the column reads from the bound EDI835TransactionInfo
                // items. It is also the key BindGrid uses to find and configure the column, so a
                // rename must be made in both places.
                grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransmissionId"));
                grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("FunctionalGroupId"));
                grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransactionId"));
                grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransmissionSenderId"));
                grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransmissionReceiverId"));
                grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransmissionInterchangeControlNumber"));
                grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransmissionDate"));
                grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("FunctionalGroupControlNumber"));
                grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("FunctionalGroupDate"));
                grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransactionDate"));
                grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransactionReferenceIdentification"));
                grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransactionPayerName"));
                grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TransactionServiceDateRange"));
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ndex)
            {
                ndex.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
                throw ndex;
            }
            catch (Microsoft.Data.SqlClient.SqlException SQLerr)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, SQLerr);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, ex);
            }
        }
		
		// Bind the grid to the transaction list
        private void BindGrid()
        {
            string CURRENT_METHOD_NAME = "BindGrid";
            try
            {
                // BeginInit here and EndInit near the end bracket the data source change and all
                // the column edits, so the grid applies them together.
                this.grdMain.BeginInit();

                bindingSource = new System.Windows.Forms.BindingSource();
                // The handler is attached before DataSource is assigned, so the change of current
                // item caused by binding the list already reaches SetDetailsFromRow.
                bindingSource.CurrentChanged += new System.EventHandler(bindingSource_CurrentChanged);
                bindingSource.DataSource = edi835TransactionInfoList;

                grdMain.DataBindings.Clear();
                grdMain.DataSource = bindingSource;
                grdMain.Refresh();

                // Every column is hidden first, and then only the chosen ones are shown. Visible
                // columns run left to right by VisibleIndex: Payer Name 1, Service Date Range 2,
                // Transaction Pay Dt 3, Transaction Ref ID 4, Func Grp # 5 and Intrchg Cntrl # 6.
                foreach (Column col in grdMain.Columns)
                    col.Visible = false;

                grdMain.Columns["TransactionPayerName"].VisibleIndex = 1;
                grdMain.Columns["TransactionPayerName"].Visible = true;
                grdMain.Columns["TransactionPayerName"].Title = "Payer Name";
                grdMain.Columns["TransactionPayerName"].Width = 250;

                grdMain.Columns["TransactionServiceDateRange"].VisibleIndex = 2;
                grdMain.Columns["TransactionServiceDateRange"].Visible = true;
                grdMain.Columns["TransactionServiceDateRange"].Title = "Service Date Range";
                grdMain.Columns["TransactionServiceDateRange"].Width = 125;

                System.Globalization.DateTimeFormatInfo dateFormat = new System.Globalization.DateTimeFormatInfo();
                dateFormat.ShortDatePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                grdMain.Columns["TransactionDate"].VisibleIndex = 3;
                grdMain.Columns["TransactionDate"].Visible = true;
                grdMain.Columns["TransactionDate"].Title = "Transaction Pay Dt";
                // The "d" specifier shows the transaction date in the current culture's short date
                // pattern.
                grdMain.Columns["TransactionDate"].FormatSpecifier = "d";
                grdMain.Columns["TransactionDate"].Width = 110;

                grdMain.Columns["TransactionReferenceIdentification"].VisibleIndex = 4;
                grdMain.Columns["TransactionReferenceIdentification"].Visible = true;
                grdMain.Columns["TransactionReferenceIdentification"].Title = "Transaction Ref ID";
                grdMain.Columns["TransactionReferenceIdentification"].Width = 110;

                grdMain.Columns["FunctionalGroupControlNumber"].VisibleIndex = 5;
                grdMain.Columns["FunctionalGroupControlNumber"].Visible = true;
                grdMain.Columns["FunctionalGroupControlNumber"].Title = "Func Grp #";
                grdMain.Columns["FunctionalGroupControlNumber"].Width = 65;

                grdMain.Columns["TransmissionInterchangeControlNumber"].VisibleIndex = 6;
                grdMain.Columns["TransmissionInterchangeControlNumber"].Visible = true;
                grdMain.Columns["TransmissionInterchangeControlNumber"].Title = "Intrchg Cntrl #";
                grdMain.Columns["TransmissionInterchangeControlNumber"].Width = 90;

                // Indexes 7 to 10 keep a title and width but stay hidden. Any of them can be shown
                // later by flipping its Visible flag.
                grdMain.Columns["TransmissionDate"].VisibleIndex = 7;
                grdMain.Columns["TransmissionDate"].Visible = false;
                grdMain.Columns["TransmissionDate"].Title = "Transmission Date";
                grdMain.Columns["TransmissionDate"].Width = 100;

                grdMain.Columns["FunctionalGroupDate"].VisibleIndex = 8;
                grdMain.Columns["FunctionalGroupDate"].Visible = false;
                grdMain.Columns["FunctionalGroupDate"].Title = "Functional Group Date";
                grdMain.Columns["FunctionalGroupDate"].Width = 130;

                grdMain.Columns["TransmissionSenderId"].VisibleIndex = 9;
                grdMain.Columns["TransmissionSenderId"].Visible = false;
                grdMain.Columns["TransmissionSenderId"].Title = "Sender ID";
                grdMain.Columns["TransmissionSenderId"].Width = 130;

                grdMain.Columns["TransmissionReceiverId"].VisibleIndex = 10;
                grdMain.Columns["TransmissionReceiverId"].Visible = false;
                grdMain.Columns["TransmissionReceiverId"].Title = "Receiver ID";
                grdMain.Columns["TransmissionReceiverId"].Width = 130;

                // The three id columns stay hidden at index 0. The buttons take TransactionId from
                // the bound object, not from this column.
                grdMain.Columns["TransmissionId"].VisibleIndex = 0;
                grdMain.Columns["TransmissionId"].Visible = false;
                grdMain.Columns["FunctionalGroupId"].VisibleIndex = 0;
                grdMain.Columns["FunctionalGroupId"].Visible = false;
                grdMain.Columns["TransactionId"].VisibleIndex = 0;
                grdMain.Columns["TransactionId"].Visible = false;

                // With an empty list, no row is selected and currentRow keeps its earlier value,
                // which is null on the first call.
                if (grdMain.DataRows.Count > 0)
                {
                    grdMain.SelectedRows.Clear();
                    grdMain.SelectedRows.Add(grdMain.DataRows[0]);
                    currentRow = (DataRow)grdMain.CurrentRow;
                }

                grdMain.EndInit();
                grdMain.Refresh();
                // Called after EndInit so the double-click handler is attached to the cells of the
                // row template the grid now uses.
                CaptureGridEvents();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ndex)
            {
                ndex.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
                throw ndex;
            }
            catch (Microsoft.Data.SqlClient.SqlException SQLerr)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, SQLerr);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, ex);
            }
        }

		private void BindControls()
		{
		}

		/// <summary>
		/// Runs whenever the BindingSource's current item changes. Errors are shown to the user
		/// rather than rethrown, so a failure here does not escape into the binding code that
		/// raised the event.
		/// </summary>
		private void bindingSource_CurrentChanged(object sender, System.EventArgs e)
		{
			string CURRENT_METHOD_NAME = "bindingSource_CurrentChanged";
			try
			{
				SetDetailsFromRow();
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ndex)
			{
				ndex.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
				Error.Show(ndex);
			}
			catch (Microsoft.Data.SqlClient.SqlException SQLerr)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, SQLerr));
			}
			catch (Exception ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, CURRENT_METHOD_NAME, ex));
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

		//Refresh the Grid
		public void RefreshScreen()
		{
			// Repeats the setup steps of Display with the list already stored, without calling
			// ShowDialog. Each run builds a new BindingSource and rebinds the grid to it.
			string CURRENT_METHOD_NAME = "RefreshScreen()";
			try
			{
				InitForm();
				InitGrid();
				BindGrid();
				SetDetailsFromRow();
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException ndex)
			{
				ndex.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
				throw ndex;
			}
			catch (Microsoft.Data.SqlClient.SqlException SQLerr)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, SQLerr);
			}
			catch(Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, CURRENT_METHOD_NAME, ex);
			}
		}

		#endregion

		#region Event Handler Methods

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			string CURRENT_METHOD_NAME = "btnSelect_Click()";
			try
			{
                // The as-cast gives null when there is no current item, for example with an empty
                // list. That case then stores 0, the same value Cancel stores.
                EDI835TransactionInfo currentInfo = bindingSource.Current as EDI835TransactionInfo;
                SelectedTransId = currentInfo != null ? currentInfo.TransactionId : 0;
				Close();
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException ndex)
			{
				ndex.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
				throw ndex;
			}
			catch (Microsoft.Data.SqlClient.SqlException SQLerr)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, SQLerr);
			}
			catch(Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, CURRENT_METHOD_NAME, ex);
			}
		}


        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            string CURRENT_METHOD_NAME = "btnCancel_Click()";
            try
            {
                // Writing 0 explicitly keeps an earlier selection from surviving a cancelled
                // second Display.
                SelectedTransId = 0;
                Close();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ndex)
            {
                ndex.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
                throw ndex;
            }
            catch (Microsoft.Data.SqlClient.SqlException SQLerr)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, SQLerr);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, ex);
            }
        }

		private void gridRowDouble_Click(object sender, System.EventArgs e)
		{
			string CURRENT_METHOD_NAME = "gridRowDouble_Click";
			try
			{
				// The current item is cast directly, so with no current item the call fails before
				// Close. The dialog then stays open, and the error is shown through Error.Show
				// instead of being thrown to the caller.
				SelectedTransId = ((EDI835TransactionInfo)bindingSource.Current).TransactionId;
				Close();
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ndex)
			{
				ndex.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
				Error.Show(ndex);
			}
			catch (Microsoft.Data.SqlClient.SqlException SQLerr)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, SQLerr));
			}
			catch (Exception ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, CURRENT_METHOD_NAME, ex));
			}
		}

		#endregion


		private void CaptureGridEvents()
		{
			string CURRENT_METHOD_NAME = "CaptureGridEvents()";
			try
			{
				// Each template cell's handler is removed before it is added. This leaves exactly
				// one subscription per cell when BindGrid runs again through RefreshScreen, so one
				// double-click does not select and close twice.
				foreach (DataCell cell in ((CellRow)grdMain.DataRowTemplate).Cells)
				{
					cell.DoubleClick -= new EventHandler(this.gridRowDouble_Click);
					cell.DoubleClick += new EventHandler(this.gridRowDouble_Click);
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ndex)
			{
				ndex.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
				throw ndex;
			}
			catch (Microsoft.Data.SqlClient.SqlException SQLerr)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, SQLerr);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, ex);
			}
		}
    }
}

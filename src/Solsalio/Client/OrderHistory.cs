/*
 * Shows a paged grid of one patient's orders and lets the user add, view, edit, delete, print and
 * sign orders, and end a renewal order. Display fills the column table and permission flag through
 * InitForm, loads a page through RetrieveData, attaches image viewers to the signed and direction
 * columns and then sets button access in ApplySecurity. Every call to RetrieveData passes page,
 * page size, patient, process date and the future-orders flag to one stored procedure, and each
 * loaded page gets its dose change directions computed before binding. Actions that open another
 * dialog set NeedsPatientRefresh and call RefreshScreen, which reloads only while that flag is
 * set. The isLoading flag stays true during loading, so the checkbox and selection handlers ignore
 * changes the code makes itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Printing;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Solsalio.Common.Forms;
using MethEnumerators = Solsalio.Common.MethEnumerators;
using Tortara.Framework.Controls;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
	/// <summary>
	/// Order history screen built on BaseHistoryForm, which supplies the grid, paging panel, column
	/// table and the saved retrieval parameters used here.
	/// </summary>
	public class OrderHistory : BaseHistoryForm
	{
		/// <summary>
		/// Class name pushed onto each TortaraException call stack, together with the name of the
		/// method that caught it.
		/// </summary>
		private string CLASS_NAME = "OrderHistory";
		private System.ComponentModel.IContainer components;
		private Tortara.Framework.Controls.NButton btnDeleteOrder;
		private Tortara.Framework.Controls.NButton btnViewOrder;
		private Tortara.Framework.Controls.NButton btnEditOrder;
		private Tortara.Framework.Controls.NButton btnAddOrder;
		private Tortara.Framework.Controls.NCheckBox chkFutureOrders;
		private Tortara.Framework.Controls.NButton btnPrint;
		/// <summary>
		/// Backing field for ProcessDate. Both Display overloads set it before the first retrieval.
		/// </summary>
		private DateTime _process_date;

		private DataSet _reportDefinition;
		private DataSet _dsReportSignatureParams;
		/// <summary>
		/// Set in InitForm from permission pair 7/52. It decides which signing viewer is built and
		/// whether clicking a signed cell opens the signature manager.
		/// </summary>
		private bool _hasEditSigningPermission;
		/// <summary>
		/// Viewer for the "signed" column. InitCellImageViewer replaces it according to
		/// _hasEditSigningPermission.
		/// </summary>
		private Tortara.Framework.Common.Forms.Grid.ImageViewer cellSigningImageViewer;
		private Tortara.Framework.Controls.NButton btnEndRenewalOrder;
		/// <summary>
		/// Viewer that draws the dose_change_direction value computed by FillDoseChangeDirection.
		/// </summary>
		private Tortara.Framework.Common.Forms.Grid.ImageViewer cellDoseChangeDirection;
		// true when the Orders are being selected for the patient..
		private bool isLoading = true;
		/// <summary>
		/// Signing value of the row being edited, written by EditOrder. Values from 1 through 4
		/// count as signed.
		/// </summary>
		private int _signingStatus;

		public OrderHistory()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer container when disposing, then lets the base form release its own
		/// resources.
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
		/// Fills the column table that maps each gridColumns slot to a data field, label, width and
		/// position, then reads the page size and the signing-edit permission. The table has
		/// exactly 16 entries, one for each gridColumns member, because every slot is addressed by
		/// the enum's ordinal. The signed column is placed first and the direction column second,
		/// ahead of the dates and descriptions. Exceptions follow the file's pattern: a
		/// TortaraException gets this method pushed onto its call stack and is rethrown, and any
		/// other exception is wrapped in a new TortaraException.
		/// </summary>
		protected override void InitForm()
		{
			string PROCEDURE_NAME = "InitForm()";

			try
			{

				// The group-by row stays hidden on this screen.
				this.groupByRow1.Visible = false;
				IsPatientAware = true;
				// Stored procedure that RetrieveData runs for every page load.
				this.commandObjects.cmdSelectProc = "ord_history_paging_retrieve_p";


				gridColumnCount = 16;
				this.columnInfo = new ColumnInfo[gridColumnCount];

				this.columnInfo[(int)gridColumns.colID].columnDBName = "id";
				this.columnInfo[(int)gridColumns.colID].columnVisible = false;

				this.columnInfo[(int)gridColumns.colPatientID].columnDBName = "patient_id";
				this.columnInfo[(int)gridColumns.colPatientID].columnVisible = false;

				this.columnInfo[(int)gridColumns.colProcessDate].columnDBName = "process_date";
				this.columnInfo[(int)gridColumns.colProcessDate].columnDisplayIndex = 2;
				this.columnInfo[(int)gridColumns.colProcessDate].columnDisplayWidth = 0;
				this.columnInfo[(int)gridColumns.colProcessDate].columnLabel = "Process On";
				this.columnInfo[(int)gridColumns.colProcessDate].columnVisible = true;

				this.columnInfo[(int)gridColumns.colOrderTypeId].columnDBName = "order_type_id";
				this.columnInfo[(int)gridColumns.colOrderTypeId].columnVisible = false;

				this.columnInfo[(int)gridColumns.colOrderTypeDesc].columnDBName = "order_type_desc";
				this.columnInfo[(int)gridColumns.colOrderTypeDesc].columnDisplayIndex = 3;
				this.columnInfo[(int)gridColumns.colOrderTypeDesc].columnDisplayWidth = 140;
				this.columnInfo[(int)gridColumns.colOrderTypeDesc].columnLabel = "Order Type";
				this.columnInfo[(int)gridColumns.colOrderTypeDesc].columnVisible = true;

				this.columnInfo[(int)gridColumns.colOrderStatusId].columnDBName = "order_status_id";
				this.columnInfo[(int)gridColumns.colOrderStatusId].columnVisible = false;

				this.columnInfo[(int)gridColumns.colOrderStatusDesc].columnDBName = "order_status_desc";
				this.columnInfo[(int)gridColumns.colOrderStatusDesc].columnDisplayIndex = 4;
				this.columnInfo[(int)gridColumns.colOrderStatusDesc].columnDisplayWidth = 0;
				this.columnInfo[(int)gridColumns.colOrderStatusDesc].columnLabel = "Current Status";
				this.columnInfo[(int)gridColumns.colOrderStatusDesc].columnVisible = true;

				this.columnInfo[(int)gridColumns.colOrderDesc].columnDBName = "order_desc";
				this.columnInfo[(int)gridColumns.colOrderDesc].columnDisplayIndex = 5;
				this.columnInfo[(int)gridColumns.colOrderDesc].columnDisplayWidth = 200;
				this.columnInfo[(int)gridColumns.colOrderDesc].columnLabel = "Description of Order";
				this.columnInfo[(int)gridColumns.colOrderDesc].columnVisible = true;

				this.columnInfo[(int)gridColumns.colOrderDetailID].columnDBName = "detail_id";
				this.columnInfo[(int)gridColumns.colOrderDetailID].columnVisible = false;

				this.columnInfo[(int)gridColumns.colOrderSigned].columnDBName = "signed";
				this.columnInfo[(int)gridColumns.colOrderSigned].columnDisplayIndex = 0;
				this.columnInfo[(int)gridColumns.colOrderSigned].columnLabel = "Signed";
				this.columnInfo[(int)gridColumns.colOrderSigned].columnVisible = true;

				// The Reason column reads the same order_desc field as the description column and
				// is shown in position 6.
				this.columnInfo[(int)gridColumns.colReason].columnDBName = "order_desc";
				this.columnInfo[(int)gridColumns.colReason].columnDisplayIndex = 6;
				this.columnInfo[(int)gridColumns.colReason].columnDisplayWidth = 10;
				this.columnInfo[(int)gridColumns.colReason].columnDisplayWidthPercent = 100;
				this.columnInfo[(int)gridColumns.colReason].columnLabel = "Reason";
				this.columnInfo[(int)gridColumns.colReason].columnVisible = true;

				// total_dose stays hidden in the grid. It is still loaded because
				// FillDoseChangeDirection compares it between rows.
				this.columnInfo[(int)gridColumns.colTotalDose].columnDBName = "total_dose";
				this.columnInfo[(int)gridColumns.colTotalDose].columnDisplayIndex = 7;
				this.columnInfo[(int)gridColumns.colTotalDose].columnDisplayWidth = 0;
				this.columnInfo[(int)gridColumns.colTotalDose].columnLabel = "TotalDose";
				this.columnInfo[(int)gridColumns.colTotalDose].columnVisible = false;

				this.columnInfo[(int)gridColumns.colDoseChangeDirection].columnDBName = "dose_change_direction";
				this.columnInfo[(int)gridColumns.colDoseChangeDirection].columnDisplayIndex = 1;
				this.columnInfo[(int)gridColumns.colDoseChangeDirection].columnDisplayWidth = 55;
				this.columnInfo[(int)gridColumns.colDoseChangeDirection].columnLabel = "Direction";
				this.columnInfo[(int)gridColumns.colDoseChangeDirection].columnVisible = true;

				this.columnInfo[(int)gridColumns.colCustomOrderType].columnDBName = "custom_order_type";
				this.columnInfo[(int)gridColumns.colCustomOrderType].columnVisible = false;

				this.columnInfo[(int)gridColumns.colAutoRenew].columnDBName = "auto_renew";
				this.columnInfo[(int)gridColumns.colAutoRenew].columnVisible = false;

				this.columnInfo[(int)gridColumns.colMiscInfo].columnDBName = "misc_info";
				this.columnInfo[(int)gridColumns.colMiscInfo].columnVisible = false;

				// pageSize is assigned after base.InitForm, so this preference is the page size
				// that later RetrieveData calls pass.
				base.InitForm();
				this.pageSize = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("OrderHistoryDisplay");
				// This flag must be set before InitCellImageViewer and CaptureGridEvents run,
				// because both branch on it. Display calls InitForm first for that reason.
				this._hasEditSigningPermission = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(
					(short)7,
					(short)52);
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}
		}

		/// <summary>
		/// Entry point when the patient ID arrives as text, for example "1042", which
		/// Convert.ToInt32 turns into 1042. The steps run in this order: the column table and
		/// permissions come first, then the data, then the viewers, the grid setup and the click
		/// handlers, and finally button security. isLoading is cleared only at the end. Setting the
		/// checkbox from the preference can raise CheckedChanged, and the handler skips its own
		/// reload while isLoading is still true.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string PROCEDURE_NAME = "Display()";

			try
			{
				this.Show();
				this.InitForm();
				this.chkFutureOrders.Checked = this.SdiParent.appObject.Preferences.GetBoolPreference("defaultOrderHistorytoFuture");
				// The process date is always today's date here, and RetrieveData sends it as the
				// fourth parameter.
				this.ProcessDate = DateTime.Now.Date;
				this.PatientID = System.Convert.ToInt32(arguments[0]);
				this.RetrieveData(this.currentPage, this.pageSize, this.PatientID, this.ProcessDate, this.chkFutureOrders.Checked);
				this.cellSigningImageViewer = new Tortara.Framework.Common.Forms.Grid.ImageViewer(0, 0);
				this.cellDoseChangeDirection = new Tortara.Framework.Common.Forms.Grid.ImageViewer(0, 0);
				// Replaces both viewers created on the lines above with the configured ones before
				// they are attached to the grid columns.
				this.InitCellImageViewer();
				this.grdHistory.Columns["signed"].CellViewer = this.cellSigningImageViewer;
				this.grdHistory.Columns["dose_change_direction"].CellViewer = this.cellDoseChangeDirection;
				// base.InitGrid is called here and CaptureGridEvents is called separately. The
				// two-argument overload goes through the InitGrid override instead, which does
				// both.
				base.InitGrid();

				this.CaptureGridEvents();

				this.ApplySecurity();
				// From here on, checkbox and row selection changes trigger their handlers'
				// reloads.
				this.isLoading = false;

			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}
		}

		/// <summary>
		/// Entry point when arguments arrive as objects. Elements are unboxed, so the first must be
		/// a boxed int and the second a boxed DateTime, or the cast fails and the error is wrapped
		/// in a TortaraException. With one argument only PatientID and ProcessDate are set and
		/// nothing is loaded. With two arguments the form is fully shown and loaded using the given
		/// process date. With any other count only ApplySecurity runs.
		/// </summary>
		public override void Display(params object[] arguments)
		{
			string PROCEDURE_NAME = "Display()";

			try
			{
				if (arguments.Length == 1)
				{
					this.PatientID = (int)arguments[0];
					this.ProcessDate = DateTime.Now.Date;   // Not needed for this instance
				}
				else if (arguments.Length == 2)
				{
					this.PatientID = (int)arguments[0];
					this.ProcessDate = (DateTime)arguments[1];

					// Do the long way
					this.Show();
					this.InitForm();
					this.chkFutureOrders.Checked = this.SdiParent.appObject.Preferences.GetBoolPreference("defaultOrderHistorytoFuture");
					this.RetrieveData(this.currentPage, this.pageSize, this.PatientID, this.ProcessDate, this.chkFutureOrders.Checked);
					this.cellSigningImageViewer = new Tortara.Framework.Common.Forms.Grid.ImageViewer(0, 0);
					this.cellDoseChangeDirection = new Tortara.Framework.Common.Forms.Grid.ImageViewer(0, 0);
					this.InitCellImageViewer();
					this.grdHistory.Columns["signed"].CellViewer = this.cellSigningImageViewer;
					this.grdHistory.Columns["dose_change_direction"].CellViewer = this.cellDoseChangeDirection;
					// Uses the InitGrid override, which also sets the column viewers, centers both
					// image columns and attaches the cell click handlers.
					this.InitGrid();
					this.isLoading = false;

				}

				// Runs for every argument count, after isLoading has been cleared on the
				// two-argument path.
				this.ApplySecurity();
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}
		}

		/// <summary>
		/// Loads one page of orders. The parameters are positional and go to the stored procedure
		/// in the order the callers use: page, page size, patient ID, process date and
		/// future-orders flag. They are kept in savedParameters and the SQL parameter set is
		/// cleared. The call runs on a pool thread and .Result blocks until the data set arrives. A
		/// failure there surfaces as an AggregateException, so it reaches the general catch rather
		/// than the SqlException branch.
		/// </summary>
		protected override void RetrieveData(params object[] parameters)
		{
			string PROCEDURE_NAME = "RetrieveData";

			try
			{
				this.Cursor = Cursors.WaitCursor;

				this.savedParameters = parameters;
				this.savedSQLParameters = null;

				this.dataSet =
					System.Threading.Tasks.Task.Run(
						() => RemoteDataAccessServiceWrapper.GetData(this.commandObjects.cmdSelectProc, false, parameters)
						).Result;

				// Directions must be computed before BindGrid, so that the direction column is
				// bound with its final values.
				this.FillDoseChangeDirection();
				this.BindGrid();
				this.SetNavigationControls();
				this.Cursor = Cursors.Arrow;
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}

		}

		/// <summary>
		/// Values stored in each row's dose_change_direction field and drawn by the direction
		/// viewer. enuNone marks rows that take no part in the comparison, as well as the first
		/// compared row.
		/// </summary>
		private enum doseChangeDirections
		{
			enuNone = 0,
			enuIncreasing = 1,
			enuDecreasing = 2,
			enuStatic = 3
		}
		/// <summary>
		/// Ordinals of the 16 grid columns. They index columnInfo in InitForm and grid row cells by
		/// position elsewhere, so their order must match the column layout. A new member needs a
		/// matching columnInfo entry and a larger gridColumnCount.
		/// </summary>
		private enum gridColumns
		{
			colID,
			colPatientID,
			colProcessDate,
			colOrderTypeId,
			colOrderTypeDesc,
			colOrderStatusId,
			colOrderStatusDesc,
			colOrderDesc,
			colOrderDetailID,
			colOrderSigned,
			colReason,
			colTotalDose,
			colDoseChangeDirection,
			colCustomOrderType,
			colAutoRenew,
			colMiscInfo
		}

		/// <summary>
		/// Grades each order of the listed types against the previous such order by total dose.
		/// Rows are sorted by process date ascending, with higher IDs first within one date.
		/// Example with totals 30, 40, 40, 35 in that order: the first row stays enuNone, the
		/// second becomes enuIncreasing, the third enuStatic and the fourth enuDecreasing. Rows of
		/// other types stay enuNone and do not break the chain between the graded rows around them.
		/// An empty table leaves everything unchanged.
		/// </summary>
		private void FillDoseChangeDirection()
		{
			string PROCEDURE_NAME = "FillDoseChangeDirection";

			try
			{
				if (this.dataSet.Tables[0].Rows.Count > 0)
				{
					var relevantOrderRows = from r in this.dataSet.Tables[0].AsEnumerable()
											where (new List<int> { 2, 3, 5, 9, 11, 12 }).Contains(Convert.ToInt32(r["order_type_id"]))
											orderby Convert.ToDateTime(r["process_date"]), Convert.ToInt32(r["id"]) descending
											select r;
					// Initially no row has a direction.
					foreach (System.Data.DataRow r in this.dataSet.Tables[0].Rows)
					{
						// Every row is reset first, so rows outside the listed order types and the
						// first graded row all end up with enuNone.
						r["dose_change_direction"] = OrderHistory.doseChangeDirections.enuNone;
						if (r["total_dose"] == DBNull.Value || r["total_dose"] == null)
						{
							// A missing dose counts as 0, so an order with no dose that follows a
							// dosed one grades as decreasing.
							r["total_dose"] = 0;
						}
					}
					// Every row after the first one will be graded on whether 
					// it is greater than the previous row.
					System.Data.DataRow lastProcessedRow = null;
					foreach (System.Data.DataRow r in relevantOrderRows)
					{
						if (lastProcessedRow == null)
						{
							lastProcessedRow = r;
						}
						else
						{
							double currentTotalDose = Convert.ToDouble(r["total_dose"]);
							double lastProcessedTotalDose = Convert.ToDouble(lastProcessedRow["total_dose"]);
							if (currentTotalDose > lastProcessedTotalDose)
							{
								r["dose_change_direction"] = OrderHistory.doseChangeDirections.enuIncreasing;
							}
							else if (currentTotalDose == lastProcessedTotalDose)
							{
								r["dose_change_direction"] = OrderHistory.doseChangeDirections.enuStatic;
							}
							else
							{
								r["dose_change_direction"] = OrderHistory.doseChangeDirections.enuDecreasing;
							}
							// The comparison always uses the immediately preceding graded row, not
							// the first row or a running maximum.
							lastProcessedRow = r;
						}
					}
				}
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}
		}
		/// <summary>
		/// Picks the signing viewer that allows editing only when the user holds the signing-edit
		/// permission, and always builds the increasing/decreasing viewer. Requires InitForm to
		/// have set _hasEditSigningPermission.
		/// </summary>
		private void InitCellImageViewer()
		{
			string PROCEDURE_NAME = "InitCellImageViewer";

			try
			{
				if (this._hasEditSigningPermission)
				{
					this.cellSigningImageViewer = Solsalio.Common.Forms.Common.InitSigningCellViewerWithEdit();
				}
				else
				{
					this.cellSigningImageViewer = Solsalio.Common.Forms.Common.InitSigningCellViewer();
				}

				this.cellDoseChangeDirection = Solsalio.Common.Forms.Common.InitOrderIncreasingDecreasingCellViewer();
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}
		}

		/// <summary>
		/// Attaches the current viewers to the signed and direction columns and centers them, then
		/// runs the base grid setup. After that it reattaches the signature click handler, because
		/// the base setup may rebuild the row template cells that CaptureGridEvents works on.
		/// </summary>
		protected override void InitGrid()
		{
			string PROCEDURE_NAME = "InitGrid";

			try
			{
				this.grdHistory.Columns["signed"].CellViewer = this.cellSigningImageViewer;
				this.grdHistory.Columns["signed"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
				this.grdHistory.Columns["dose_change_direction"].CellViewer = this.cellDoseChangeDirection;
				this.grdHistory.Columns["dose_change_direction"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;

				base.InitGrid();

				this.CaptureGridEvents();
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}
		}
		/// <summary>
		/// Lets the base handler move the page, then reloads using whatever currentPage it left. As
		/// a UI event boundary, this handler shows errors with Error.Show instead of rethrowing
		/// them.
		/// </summary>
		protected override void linkNext_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string PROCEDURE_NAME = "linkNext_LinkClicked()";

			try
			{
				base.linkNext_LinkClicked(sender, e);

				this.RetrieveData(this.currentPage, this.pageSize, this.PatientID, this.ProcessDate, this.chkFutureOrders.Checked);
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				Error.Show(TortaraException);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc));
			}
		}
		/// <summary>
		/// Same flow as the next-page handler, for the previous page.
		/// </summary>
		protected override void linkPrevious_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string PROCEDURE_NAME = "linkPrevious_LinkClicked()";

			try
			{
				base.linkPrevious_LinkClicked(sender, e);

				this.RetrieveData(this.currentPage, this.pageSize, this.PatientID, this.ProcessDate, this.chkFutureOrders.Checked);
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				Error.Show(TortaraException);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc));
			}
		}

		/// <summary>
		/// Reloads only when NeedsPatientRefresh is set, which every action that opens another
		/// dialog does just before calling here. isLoading is raised so that selection and checkbox
		/// handlers stay quiet while the grid is rebound. The patient ID is taken again from the
		/// main form, and the current page is kept. Both refresh flags are cleared afterwards, so a
		/// second call does nothing until one of them is set again.
		/// </summary>
		public override void RefreshScreen()
		{
			string PROCEDURE_NAME = "RefreshScreen";

			try
			{
				if (this.NeedsPatientRefresh)
				{
					this.isLoading = true;
					this.PatientID = MainSDIForm.CurrentPatientID;
					base.RefreshScreen();
					this.RetrieveData(this.currentPage, this.pageSize, this.PatientID, this.ProcessDate, this.chkFutureOrders.Checked);
					this.NeedsDoseInfoRefresh = false;
					this.NeedsPatientRefresh = false;
					this.ApplySecurity();
					this.isLoading = false;
				}
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}
		}

		/// <summary>
		/// Date sent as the fourth retrieval parameter. It is private and has no logic of its own.
		/// </summary>
		private DateTime ProcessDate
		{
			get
			{
				return this._process_date;
			}
			set
			{
				this._process_date = value;
			}
		}
		/// <summary>
		/// Designer layout for the order action buttons and the future-orders checkbox, which it
		/// adds to the base button panel. It also wires the grid selection, double-click, button
		/// and checkbox events. The End Renewal button starts hidden and disabled, and only
		/// grdHistory_SelectedRowsChanged can show it. The checkbox starts checked, but Display
		/// overwrites that with the user's preference.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnDeleteOrder = new Tortara.Framework.Controls.NButton();
			this.btnViewOrder = new Tortara.Framework.Controls.NButton();
			this.btnEditOrder = new Tortara.Framework.Controls.NButton();
			this.btnAddOrder = new Tortara.Framework.Controls.NButton();
			this.chkFutureOrders = new Tortara.Framework.Controls.NCheckBox();
			this.btnPrint = new Tortara.Framework.Controls.NButton();
			this.btnEndRenewalOrder = new Tortara.Framework.Controls.NButton();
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
			this.pnlButtons.Controls.Add(this.btnEndRenewalOrder);
			this.pnlButtons.Controls.Add(this.btnPrint);
			this.pnlButtons.Controls.Add(this.btnAddOrder);
			this.pnlButtons.Controls.Add(this.chkFutureOrders);
			this.pnlButtons.Controls.Add(this.btnEditOrder);
			this.pnlButtons.Controls.Add(this.btnDeleteOrder);
			this.pnlButtons.Controls.Add(this.btnViewOrder);
			this.pnlButtons.Location = new System.Drawing.Point(0, 442);
			this.pnlButtons.Size = new System.Drawing.Size(788, 52);
			this.pnlButtons.Controls.SetChildIndex(this.btnViewOrder, 0);
			this.pnlButtons.Controls.SetChildIndex(this.btnDeleteOrder, 0);
			this.pnlButtons.Controls.SetChildIndex(this.btnEditOrder, 0);
			this.pnlButtons.Controls.SetChildIndex(this.chkShowGroupByRow, 0);
			this.pnlButtons.Controls.SetChildIndex(this.chkFutureOrders, 0);
			this.pnlButtons.Controls.SetChildIndex(this.btnAddOrder, 0);
			this.pnlButtons.Controls.SetChildIndex(this.btnClose, 0);
			this.pnlButtons.Controls.SetChildIndex(this.btnPrint, 0);
			this.pnlButtons.Controls.SetChildIndex(this.btnEndRenewalOrder, 0);
			// 
			// pnlCriteria
			// 
			this.pnlCriteria.Size = new System.Drawing.Size(788, 10);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(705, 24);
			// 
			// pnlPaging
			// 
			this.pnlPaging.Location = new System.Drawing.Point(0, 412);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Location = new System.Drawing.Point(0, 10);
			this.pnlGrid.Size = new System.Drawing.Size(788, 402);
			// 
			// grpGrid
			// 
			this.grpGrid.Size = new System.Drawing.Size(772, 386);
			// 
			// grdHistory
			// 
			this.grdHistory.FixedColumnSplitter.Visible = false;
			this.grdHistory.RowSelectorPane.Visible = false;
			this.grdHistory.Size = new System.Drawing.Size(766, 367);
			this.grdHistory.SelectedRowsChanged += new System.EventHandler(this.grdHistory_SelectedRowsChanged);
			this.grdHistory.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdHistory_MouseDoubleClick);
			// 
			// chkShowGroupByRow
			// 
			this.chkShowGroupByRow.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.chkShowGroupByRow.Location = new System.Drawing.Point(623, 3);
			// 
			// btnDeleteOrder
			// 
			this.btnDeleteOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnDeleteOrder.AssociatedLabel = null;
			this.btnDeleteOrder.AssociatedMenuName = null;
			this.btnDeleteOrder.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OtherOption;
			this.btnDeleteOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDeleteOrder.Location = new System.Drawing.Point(529, 24);
			this.btnDeleteOrder.Name = "btnDeleteOrder";
			this.btnDeleteOrder.Required = false;
			this.btnDeleteOrder.Size = new System.Drawing.Size(83, 23);
			this.btnDeleteOrder.TabIndex = 1;
			this.btnDeleteOrder.Text = "&Delete Order";
			this.btnDeleteOrder.Click += new System.EventHandler(this.btnDeleteOrder_Click);
			// 
			// btnViewOrder
			// 
			this.btnViewOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnViewOrder.AssociatedLabel = null;
			this.btnViewOrder.AssociatedMenuName = null;
			this.btnViewOrder.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OtherOption;
			this.btnViewOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnViewOrder.Location = new System.Drawing.Point(448, 24);
			this.btnViewOrder.Name = "btnViewOrder";
			this.btnViewOrder.Required = false;
			this.btnViewOrder.Size = new System.Drawing.Size(75, 23);
			this.btnViewOrder.TabIndex = 2;
			this.btnViewOrder.Text = "&View Order";
			this.btnViewOrder.Click += new System.EventHandler(this.btnViewOrder_Click);
			// 
			// btnEditOrder
			// 
			this.btnEditOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnEditOrder.AssociatedLabel = null;
			this.btnEditOrder.AssociatedMenuName = null;
			this.btnEditOrder.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OtherOption;
			this.btnEditOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEditOrder.Location = new System.Drawing.Point(367, 24);
			this.btnEditOrder.Name = "btnEditOrder";
			this.btnEditOrder.Required = false;
			this.btnEditOrder.Size = new System.Drawing.Size(75, 23);
			this.btnEditOrder.TabIndex = 3;
			this.btnEditOrder.Text = "&Edit Order";
			this.btnEditOrder.Click += new System.EventHandler(this.btnEditOrder_Click);
			// 
			// btnAddOrder
			// 
			this.btnAddOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnAddOrder.AssociatedLabel = null;
			this.btnAddOrder.AssociatedMenuName = null;
			this.btnAddOrder.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OtherOption;
			this.btnAddOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddOrder.Location = new System.Drawing.Point(286, 24);
			this.btnAddOrder.Name = "btnAddOrder";
			this.btnAddOrder.Required = false;
			this.btnAddOrder.Size = new System.Drawing.Size(75, 23);
			this.btnAddOrder.TabIndex = 4;
			this.btnAddOrder.Text = "&Add Order";
			this.btnAddOrder.Click += new System.EventHandler(this.btnAddOrder_Click);
			// 
			// chkFutureOrders
			// 
			this.chkFutureOrders.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.chkFutureOrders.AssociatedLabel = null;
			this.chkFutureOrders.Checked = true;
			this.chkFutureOrders.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFutureOrders.IsDirty = false;
			this.chkFutureOrders.Location = new System.Drawing.Point(448, 3);
			this.chkFutureOrders.Name = "chkFutureOrders";
			this.chkFutureOrders.Required = false;
			this.chkFutureOrders.Size = new System.Drawing.Size(132, 17);
			this.chkFutureOrders.TabIndex = 5;
			this.chkFutureOrders.Text = "Show Future Orders";
			this.chkFutureOrders.CheckedChanged += new System.EventHandler(this.chkFutureOrders_CheckedChanged);
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnPrint.AssociatedLabel = null;
			this.btnPrint.AssociatedMenuName = null;
			this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
			this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPrint.Location = new System.Drawing.Point(616, 24);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Required = false;
			this.btnPrint.Size = new System.Drawing.Size(83, 23);
			this.btnPrint.TabIndex = 55;
			this.btnPrint.Text = "&Print Order";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnEndRenewalOrder
			// 
			this.btnEndRenewalOrder.AssociatedLabel = null;
			this.btnEndRenewalOrder.AssociatedMenuName = null;
			this.btnEndRenewalOrder.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.PrimaryOption;
			this.btnEndRenewalOrder.Enabled = false;
			this.btnEndRenewalOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEndRenewalOrder.Location = new System.Drawing.Point(11, 24);
			this.btnEndRenewalOrder.Name = "btnEndRenewalOrder";
			this.btnEndRenewalOrder.Required = false;
			this.btnEndRenewalOrder.Size = new System.Drawing.Size(75, 23);
			this.btnEndRenewalOrder.TabIndex = 56;
			this.btnEndRenewalOrder.Text = "End Renewal";
			this.btnEndRenewalOrder.UseVisualStyleBackColor = true;
			this.btnEndRenewalOrder.Visible = false;
			this.btnEndRenewalOrder.Click += new System.EventHandler(this.btnEndRenewalOrder_Click);
			// 
			// OrderHistory
			// 
			this.Name = "OrderHistory";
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

		/// <summary>
		/// Opens the Orders dialog in edit mode for the current row after several checks run in
		/// order. A processed order, status 3, is refused. Order types 3, 5, 9, 11 and 12 are
		/// refused. A signed order, with a signing value from 1 through 4, is refused without
		/// permission 7/23, and with that permission the user must confirm. With no current row
		/// nothing happens. The finally block restores the cursor on every exit, including the
		/// early returns.
		/// </summary>
		private void EditOrder()
		{
			string PROCEDURE_NAME = "EditOrder";

			try
			{
				if (this.grdHistory.CurrentRow != null)
				{
					// Bug # R17 3114 - Processed orders cannot be edited
					int orderStatus = Convert.ToInt32(((Xceed.Grid.DataRow)(grdHistory.CurrentRow)).Cells["order_status_id"].Value);
					if (orderStatus != 3)
					{
						// Patient, order and type IDs are sent to the dialog as strings, taken by
						// position through the gridColumns ordinals.
						string patientID = ((Xceed.Grid.DataRow)(grdHistory.CurrentRow)).Cells[(int)OrderHistory.gridColumns.colPatientID].Value.ToString();
						string orderID = ((Xceed.Grid.DataRow)(grdHistory.CurrentRow)).Cells[(int)OrderHistory.gridColumns.colID].Value.ToString();
						string orderType = ((Xceed.Grid.DataRow)(grdHistory.CurrentRow)).Cells[(int)OrderHistory.gridColumns.colOrderTypeId].Value.ToString();
						this._signingStatus = Convert.ToInt32(((Xceed.Grid.DataRow)(grdHistory.CurrentRow)).Cells[(int)OrderHistory.gridColumns.colOrderSigned].Value);

						// Cannot edit Titrate/Detox orders
						if (Convert.ToInt32(orderType) != 5
							&& Convert.ToInt32(orderType) != 9
							&& Convert.ToInt32(orderType) != 12
							&& Convert.ToInt32(orderType) != 3
							&& Convert.ToInt32(orderType) != 11)
						{
							if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(
								(short)7,
								(short)23)
								&& this._signingStatus > 0 && this._signingStatus < 5)
							{
								MessageBox.Show("This Order is signed and you do not currently have permission to edit signed objects.", "Cannot Edit Signed Objects", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return;
							}
							if (this._signingStatus > 0 && this._signingStatus < 5)
							{
								DialogResult proceedWithEdit = MessageBox.Show("This Order is signed so, if you edit and save the order, it will need ALL required signatures again.  Do you want to continue with your edit?", "Edit Signed Order?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
								if (proceedWithEdit == DialogResult.No)
								{
									return;
								}
							}
							this.Cursor = Cursors.WaitCursor;
							// The mode is passed cast to int, and the orderType string is the
							// value that picks the edit layout in the dialog.
							MainSDIForm.ShowDialogDoc("Solsalio.Client.Orders", "Orders", 25, false, 0, 0, new object[] { patientID, orderID, (int)Solsalio.Common.MethEnumerators.OrderMode.omEdit, orderType });
							// The flag makes RefreshScreen actually reload, so edits made in the
							// dialog show up in the grid.
							this.NeedsPatientRefresh = true;
							this.RefreshScreen();
						}
						else
						{
							MessageBox.Show("Titrate/Detox orders may not be edited using this screen. If you need to edit a titrate, please go to the Titrate detox screen, delete the order and reenter it.", "Attention");
						}
					}
					else
					{
						MessageBox.Show("This Order has been processed and cannot be Edited.  Changes cannot be made to Processed Orders.  Use the View option to view details about the order.", "Order already Processed");
					}
				}
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Click handler for cells in the signed column. It is attached only when the user may edit
		/// signatures. A signing value of -1 opens nothing. Any other value opens the signature
		/// manager for this order, identified by order type as the subtype and order ID as the key,
		/// and then forces a reload so new signing states appear.
		/// </summary>
		private void ManageSignatures(object sender, EventArgs e)
		{
			string PROCEDURE_NAME = "ManageSignatures";

			try
			{
				int orderSignature = Convert.ToInt32(((Xceed.Grid.DataRow)(grdHistory.CurrentRow)).Cells[(int)OrderHistory.gridColumns.colOrderSigned].Value);
				if (orderSignature != -1)
				{
					int orderType = Convert.ToInt32(((Xceed.Grid.DataRow)(grdHistory.CurrentRow)).Cells[(int)OrderHistory.gridColumns.colOrderTypeId].Value);
					int orderId = Convert.ToInt32(((Xceed.Grid.DataRow)(grdHistory.CurrentRow)).Cells[(int)OrderHistory.gridColumns.colID].Value);
					object[] _parms = new object[]
					{
						new Tortara.Framework.WebAPI.Shared.SignableEntity
						{
							SignatureObjectType = Tortara.Framework.WebAPI.Shared.SignatureObjectTypes.Order,
							ObjectSubtypeId = orderType,
							KeyId = orderId
						}
					};

					this.SdiParent.ShowDialogDoc("Solsalio.Client.SignatureManager", "Signature Manager", 0, false, 0, 0, _parms);

					this.NeedsPatientRefresh = true;
					this.RefreshScreen();
				}
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}

		}

		/// <summary>
		/// Attaches ManageSignatures to the signed cell of the row template when the user has
		/// signing-edit rights, and detaches it from every other cell. The handler is removed
		/// before it is added because this method runs on every grid setup. Delegates built from
		/// the same target and method compare equal, so the removal drops the earlier subscription
		/// and the handler never fires twice per click.
		/// </summary>
		private void CaptureGridEvents()
		{
			string PROCEDURE_NAME = "CaptureGridEvents";

			try
			{
				foreach (Xceed.Grid.DataCell c in this.grdHistory.DataRowTemplate.Cells)
				{
					if (c.FieldName == "signed" && this._hasEditSigningPermission)
					{
						c.Click -= new EventHandler(this.ManageSignatures);
						c.Click += new EventHandler(this.ManageSignatures);
					}
					else
					{
						c.Click -= new EventHandler(this.ManageSignatures);
					}
				}
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}
		}

		#region Event Handlers
		/// <summary>
		/// UI boundary for EditOrder. Errors are shown here rather than rethrown.
		/// </summary>
		private void btnEditOrder_Click(object sender, EventArgs e)
		{
			string PROCEDURE_NAME = "btnEdit_Click";

			try
			{
				this.EditOrder();
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				Error.Show(TortaraException);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc));
			}
		}

		/// <summary>
		/// Opens the Orders dialog read-only for the current row. Unlike EditOrder, it takes the
		/// patient ID from the form, passes the mode as the enum value rather than an int, and does
		/// not refresh afterwards.
		/// </summary>
		private void btnViewOrder_Click(object sender, EventArgs e)
		{
			string PROCEDURE_NAME = "btnViewOrder_Click";

			try
			{
				if (this.grdHistory.CurrentRow != null)
				{
					string patientID = this.PatientID.ToString();
					string orderID = ((Xceed.Grid.DataRow)(this.grdHistory.CurrentRow)).Cells[(int)OrderHistory.gridColumns.colID].Value.ToString();
					string orderType = ((Xceed.Grid.DataRow)(this.grdHistory.CurrentRow)).Cells[(int)OrderHistory.gridColumns.colOrderTypeId].Value.ToString();
					MainSDIForm.ShowDialogDoc("Solsalio.Client.Orders", "Orders", 25, false, 0, 0, new object[] { patientID, orderID, Solsalio.Common.MethEnumerators.OrderMode.omView, orderType });
				}
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				Error.Show(TortaraException);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc));
			}
		}

		/// <summary>
		/// Opens the Orders dialog in add mode with no order ID or type, then forces a reload.
		/// Patient ID 0 does nothing.
		/// </summary>
		private void AddOrder()
		{
			string PROCEDURE_NAME = "AddOrder";

			try
			{
				string patientID = this.PatientID.ToString();

				if (this.PatientID != 0)
				{
					MainSDIForm.ShowDialogDoc("Solsalio.Client.Orders", "Orders", 25, false, 0, 0, new object[] { patientID, null, Solsalio.Common.MethEnumerators.OrderMode.omAdd, null });

					this.NeedsPatientRefresh = true;
					this.RefreshScreen();
				}
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}
		}

		private void btnAddOrder_Click(object sender, EventArgs e)
		{
			string PROCEDURE_NAME = "btnAddOrder_Click";

			try
			{
				this.AddOrder();
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				Error.Show(TortaraException);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc));
			}
		}

		/// <summary>
		/// Reloads from page 1 when the user toggles future orders, passing 1 directly along with
		/// setting currentPage so that both agree. InitForm then runs again, rebuilding the column
		/// table and re-reading the page size and signing permission. During loading the handler
		/// does nothing, because Display sets Checked from the preference.
		/// </summary>
		private void chkFutureOrders_CheckedChanged(object sender, EventArgs e)
		{
			string PROCEDURE_NAME = "chkFutureOrders_CheckedChanged";
			try
			{
				if (!isLoading)
				{
					// Bug # R17 275 - Clicking on this control needs to move the user to page 1
					this.currentPage = 1;
					this.RetrieveData(1, this.pageSize, this.PatientID, this.ProcessDate, this.chkFutureOrders.Checked);
					this.InitForm();
				}
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				Error.Show(TortaraException);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc));
			}
		}

		/// <summary>
		/// Decides whether the current row may be deleted. Holders of permission 7/9 may delete any
		/// row after confirming. Anyone else may delete only when the status is not processed and
		/// the signing value is outside 1 through 4. Example: status 1 with signing value 0, or
		/// with -1, is allowed after confirming, while status 1 with signing value 2 is refused
		/// with a message.
		/// </summary>
		private void btnDeleteOrder_Click(object sender, EventArgs e)
		{
			string PROCEDURE_NAME = "btnDeleteOrder_Click";

			try
			{
				if (this.grdHistory.CurrentRow != null)
				{
					// R17 2953 - Only administrator can delete signed/processed orders.
					// Check if this form is delete order for admins.
					if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(
						(short)7,
						(short)9))
					{
						if (MessageBox.Show("Are you sure you want to Delete this order?", "Delete Order?", MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							DeleteOrder();
						}
					}
					else
					{
						int orderStatus = Convert.ToInt32(((Xceed.Grid.DataRow)(this.grdHistory.CurrentRow)).Cells["order_status_id"].Value);
						// Signing values from 1 to 4 count as signed, as in EditOrder.
						int signingStatus = Convert.ToInt32(((Xceed.Grid.DataRow)(this.grdHistory.CurrentRow)).Cells["signed"].Value);
						if (orderStatus != 3 && !(signingStatus > 0 && signingStatus < 5))
						{
							if (MessageBox.Show("Are you sure you want to Delete this order?", "Delete Order?", MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								DeleteOrder();
							}
						}
						else
						{
							MessageBox.Show("You do not have security to delete signed orders or orders with a status of processed.", "Insufficent permissions");
						}
					}
				}
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				Error.Show(TortaraException);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc));
			}
		}

		/// <summary>
		/// Deletes the current row's order and reloads the same page. Type 2 rows are removed
		/// through their detail_id with the dose-change detail procedure, and all other types
		/// through the order id. The user ID goes along in both cases. Wait blocks until the server
		/// call finishes, so the reload sees the deletion, and any failure arrives as an
		/// AggregateException.
		/// </summary>
		private void DeleteOrder()
		{
			string PROCEDURE_NAME = "DeleteOrder";
			int ID = 0;
			string sqlCmd;
			// Read before the try block, so a failure reading the user escapes without this
			// method's call stack entry.
			int userID = ((App)MainSDIForm.appObject).UserID;

			try
			{
				if (Convert.ToInt32(((Xceed.Grid.DataRow)(this.grdHistory.CurrentRow)).Cells["order_type_id"].Value) == 2)
				{
					ID = Convert.ToInt32(((Xceed.Grid.DataRow)(this.grdHistory.CurrentRow)).Cells["detail_id"].Value);
					sqlCmd = "ord_delete_dose_change_dtl_p";
					//[NOTE] I wanted to call the async version but this method can't be async.
					Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(sqlCmd, ID, userID)).Wait();
				}
				else
				{
					ID = Convert.ToInt32(((Xceed.Grid.DataRow)(this.grdHistory.CurrentRow)).Cells["id"].Value);
					sqlCmd = "ord_delete_order_p";
					//[NOTE] I wanted to call the async version but this method can't be async.
					Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(sqlCmd, ID, userID)).Wait();

				}

				// The current page is kept, so removing the last row on the last page can leave
				// that page empty.
				this.RetrieveData(this.currentPage, this.pageSize, this.PatientID, this.ProcessDate, this.chkFutureOrders.Checked);

			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}
		}

		/// <summary>
		/// Double-clicking a row edits it, unless the main form is inactive.
		/// </summary>
		private void grdHistory_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			string PROCEDURE_NAME = "grdHistory_MouseDoubleClick";

			try
			{
				if (!MainSDIForm.isInactive)
				{
					this.EditOrder();
				}
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				Error.Show(TortaraException);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc));
			}
		}

		#endregion Event Handlers

		/// <summary>
		/// Sets button access. When no patient is selected, the main form is inactive, or the form
		/// is shown in the document pane, all five action buttons are disabled, and Close is also
		/// hidden in the document pane. Otherwise each button follows its own add, edit, access,
		/// delete or print permission on pair 1/76. The End Renewal button is left to the selection
		/// handler.
		/// </summary>
		private void ApplySecurity()
		{
			string PROCEDURE_NAME = "ApplySecurity";

			try
			{
				if (MainSDIForm.CurrentPatientID == 0 || MainSDIForm.isInactive || this.FormDisplayMode == Tortara.Framework.Forms.FormDisplayModeEnum.LoadedInDocPane)
				{
					this.btnAddOrder.Enabled = false;
					this.btnEditOrder.Enabled = false;
					this.btnViewOrder.Enabled = false;
					this.btnDeleteOrder.Enabled = false;
					this.btnPrint.Enabled = false;
					if (this.FormDisplayMode == Tortara.Framework.Forms.FormDisplayModeEnum.LoadedInDocPane)
					{
						this.btnClose.Visible = false;
					}
				}
				else
				{
					this.btnAddOrder.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)1, (short)76);
					this.btnEditOrder.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)1, (short)76);
					this.btnViewOrder.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)1, (short)76);
					this.btnDeleteOrder.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)1, (short)76);
					this.btnPrint.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasPrintPermission((short)1, (short)76);
				}
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}
		}

		/// <summary>
		/// UI boundary for printing. Errors from PrintOrders are shown here rather than rethrown.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			string PROCEDURE_NAME = "btnPrint_Click";

			try
			{
				this.PrintOrders();
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				Error.Show(TortaraException);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc));
			}
		}

		/// <summary>
		/// Prints the order in the current grid row. Both this method and PrintOrder set the wait
		/// cursor and restore the default cursor in their finally blocks.
		/// </summary>
		private void PrintOrders()
		{
			string PROCEDURE_NAME = "PrintOrder";

			try
			{
				this.Cursor = Cursors.WaitCursor;

				int orderId = Convert.ToInt32(((Xceed.Grid.DataRow)(this.grdHistory.CurrentRow)).Cells["id"].Value);

				this.PrintOrder(orderId);
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Builds the report parameter list and sends it to the print selector. The global
		/// parameters come first. Eight dynamic parameters follow, named dynamicParam1 through
		/// dynamicParam8, each placed at position Count + 1 so it lands at the next ordinal.
		/// Example: with 3 global parameters, dynamicParam1 sits at position 4 and the order ID,
		/// dynamicParam5, at position 8. The report reads them by position, so their order and
		/// count must not change.
		/// </summary>
		private void PrintOrder(int orderID)
		{
			string PROCEDURE_NAME = "PrintOrder";

			try
			{
				this.Cursor = Cursors.WaitCursor;

				const int reportId = 30; // Order Display

				var renderingParameters = Tortara.Framework.Report.Rendering.ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID, reportId, "", null);

				// Setup parameters; actual depend on the report
				Tortara.Framework.WebAPI.Shared.ReportParameterInfo repParam;
				int dynamicParamCounter = 1;

				repParam = new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(string.Format("dynamicParam{0}", dynamicParamCounter), null, renderingParameters.Count + 1);
				renderingParameters.Add(repParam);
				dynamicParamCounter += 1;

				repParam = new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(string.Format("dynamicParam{0}", dynamicParamCounter), null, renderingParameters.Count + 1);
				renderingParameters.Add(repParam);
				dynamicParamCounter += 1;

				repParam = new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(string.Format("dynamicParam{0}", dynamicParamCounter), null, renderingParameters.Count + 1);
				renderingParameters.Add(repParam);
				dynamicParamCounter += 1;

				repParam = new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(string.Format("dynamicParam{0}", dynamicParamCounter), null, renderingParameters.Count + 1);
				renderingParameters.Add(repParam);
				dynamicParamCounter += 1;

				repParam = new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(string.Format("dynamicParam{0}", dynamicParamCounter), orderID, renderingParameters.Count + 1); // order id
				renderingParameters.Add(repParam);
				dynamicParamCounter += 1;

				repParam = new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(string.Format("dynamicParam{0}", dynamicParamCounter), null, renderingParameters.Count + 1); // Always null
				renderingParameters.Add(repParam);
				dynamicParamCounter += 1;

				repParam = new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(string.Format("dynamicParam{0}", dynamicParamCounter), null, renderingParameters.Count + 1); // Always null
				renderingParameters.Add(repParam);
				dynamicParamCounter += 1;

				repParam = new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(string.Format("dynamicParam{0}", dynamicParamCounter), false, renderingParameters.Count + 1);
				renderingParameters.Add(repParam);
				dynamicParamCounter += 1;

				// The using block disposes the selector after printing. The preference chooses PDF
				// printing.
				using (var printReportSelector = new Tortara.Framework.Report.PrintReportSelector((Tortara.Framework.Forms.SdiForm)MainSDIForm,
						((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"),
						reportId, 3, renderingParameters))
				{
					printReportSelector.Print();
				}
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				throw TortaraException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Ends a renewal order. The current value of misc_info is read as the original expiry date
		/// and offered in a date dialog. The dialog repeats until the chosen date is later than the
		/// order's process date. DateTime.MinValue serves as the "not yet chosen" value. The
		/// comparison includes the time of day, so a date equal to the process date is also
		/// refused. Example: with a process date of day 10, choosing day 9 shows the error and
		/// reopens the dialog, and choosing day 20 ends the loop. The order ID and new expiry date
		/// then go to the end-renewal procedure, and the grid reloads.
		/// </summary>
		private void btnEndRenewalOrder_Click(object sender, EventArgs e)
		{
			string PROCEDURE_NAME = "btnEndRenewalOrder_Click";

			try
			{
				int iOrderId = Convert.ToInt32(((Xceed.Grid.DataRow)(this.grdHistory.CurrentRow)).Cells[(int)OrderHistory.gridColumns.colID].Value);
				DateTime expiryDateOriginal = Convert.ToDateTime(((Xceed.Grid.DataRow)(grdHistory.CurrentRow)).Cells[(int)OrderHistory.gridColumns.colMiscInfo].Value);
				DateTime processDate = Convert.ToDateTime(((Xceed.Grid.DataRow)(grdHistory.CurrentRow)).Cells[(int)OrderHistory.gridColumns.colProcessDate].Value);
				DateTime expiryDate = DateTime.MinValue;

				do
				{
					Tortara.Framework.Forms.BaseDateSelectionForm f = new Tortara.Framework.Forms.BaseDateSelectionForm("Expiration Date:", "Please confirm this orders expiry date", expiryDateOriginal);
					f.ShowDialog();

					if (f.InputDateTime <= processDate)
					{
						MessageBox.Show("exipry date must come after this orders process date of: " + processDate.Date.ToString(), "Error");
					}
					else
					{
						expiryDate = f.InputDateTime;
					}

				} while (expiryDate == DateTime.MinValue);

				// Wait blocks until the procedure finishes, so the reload that follows sees the
				// ended renewal.
				Task.Run(() =>
					RemoteDataAccessServiceWrapper.GetData("ord_end_custom_renewal_order_p",
																	 false,
																	 iOrderId,
																	 expiryDate)
										   ).Wait();

				this.NeedsPatientRefresh = true;
				this.RefreshScreen();
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				Error.Show(TortaraException);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc));
			}
		}

		/// <summary>
		/// Shows and enables End Renewal only when the user holds permission 7/60, the current row
		/// has a non-empty custom_order_type equal to "2", and auto_renew is true. Any other case
		/// hides and disables the button. Selection changes during loading are ignored.
		/// </summary>
		private void grdHistory_SelectedRowsChanged(object sender, EventArgs e)
		{
			string PROCEDURE_NAME = "grdHistory_SelectedRowsChanged";

			try
			{
				if (!this.isLoading)
				{
					bool changeTypeSecurity = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(
						(short)7,
						(short)60);
					// The ?? "" turns a null cell value into an empty string, so a missing custom
					// type takes the hide branch instead of failing.
					if (Convert.ToString(((Xceed.Grid.DataRow)(grdHistory.CurrentRow)).Cells[(int)OrderHistory.gridColumns.colCustomOrderType].Value ?? "") != "" && changeTypeSecurity)
					{
						string customOrderType = ((Xceed.Grid.DataRow)(grdHistory.CurrentRow)).Cells[(int)OrderHistory.gridColumns.colCustomOrderType].Value.ToString();
						bool autoRenew = Convert.ToBoolean(((Xceed.Grid.DataRow)(grdHistory.CurrentRow)).Cells[(int)OrderHistory.gridColumns.colAutoRenew].Value);
						//if we are looking at a renewal order and the custom order type allows renewal
						if (customOrderType == "2" && autoRenew != false)
						{
							this.btnEndRenewalOrder.Visible = true;
							this.btnEndRenewalOrder.Enabled = true;
						}
						else //if we are not looking at a renewal order OR we are but the custom order type does not allow renewal
						{
							this.btnEndRenewalOrder.Visible = false;
							this.btnEndRenewalOrder.Enabled = false;
						}
					}
					else
					{
						this.btnEndRenewalOrder.Visible = false;
						this.btnEndRenewalOrder.Enabled = false;
					}
				}
			}
			catch (TortaraException TortaraException)
			{
				TortaraException.CallStack.Push(this.CLASS_NAME, PROCEDURE_NAME);
				Error.Show(TortaraException);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, sqlexc));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, PROCEDURE_NAME, exc));
			}
		}
	}
}

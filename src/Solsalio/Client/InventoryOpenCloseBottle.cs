/*
 * Lists bulk bottles for the chosen site, drug type, dose type and unit type, and opens or closes
 * the selected bottle through remote stored procedures. Display fills the combos while bLoading is
 * set, builds the column metadata, and then retrieves the bottles. RetrieveBottles replaces
 * dsInventoryBottle, and BindControls binds its first table to the grid and creates the currency
 * manager. That manager's position is shared state: row selection, the detail labels,
 * SetButtonState and OpenCloseBottle all read the current row through it. Barcode scans arrive as
 * keystrokes between start and end characters, through KeyPress or ProcessKeyPreview, and select
 * the matching row by bulk barcode.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Microsoft.Data.SqlClient;
using Xceed.Grid;
using Xceed.Editors;


using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Client
{
	/// <summary>
	/// A single-document child screen that shows bulk bottle inventory and changes a bottle's open
	/// state. Every method catches errors the same way: a TortaraException gets this class and
	/// method pushed onto its call stack, and any other exception is wrapped in a new
	/// TortaraException. Event handlers pass the result to Error.Show, while helper methods rethrow
	/// it to their caller.
	/// </summary>
	public class InventoryOpenCloseBottle : MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region Controls

		private Tortara.Framework.Controls.NPanel pnlTop;
		private Tortara.Framework.Controls.NPanel pnlBottom;
		private Tortara.Framework.Controls.NButton btnOpenClose;
		private Tortara.Framework.Controls.NButton btnClose;

		#endregion
		
		private Tortara.Framework.Controls.NLabel lblBulkType;
		private Tortara.Framework.Controls.NStandardCombo cboBulkType;
		private Tortara.Framework.Controls.NLabel lblTopDrugType;
		private Tortara.Framework.Controls.NStandardCombo cboDrugType;
		private Tortara.Framework.Controls.NLabel lblTopDoseType;
		private Tortara.Framework.Controls.NStandardCombo cboDoseType;
		/// <summary>
		/// Each value is the ordinal of a column in the first table returned by the retrieve
		/// procedure. InitGrid indexes columnInfo by these values, and the scan lookup uses
		/// colBulkBottleId to find the bulk barcode column.
		/// </summary>
		private enum gridColumns
			 
		{ 	    	 colSiteId =  0,
					 colBulkBottleId = 1,
					 colLotNumber = 2,
					 colBottleNumber = 3,
					 colStartingAmount = 4,
					 colCurrentAmount = 5,
					 colBottleStatusId = 6,
					 colStatusDescription = 7,
					 colInvUnitTypeId = 8,
					 colInvUnitTypeDescription = 9,	
					 colDrugTypeId = 10,
					 colDrugTypeDesc = 11,
					 colDoseTypeId = 12,
					 colDoseTypeDesc = 13,
					 colEnteredBy = 14,
					 colEnteredByDisplayId = 15,
					 colEntryDate = 16,
					 colOpenedBy = 17,
					 colOpenedByDisplayId = 18,
					 colOpenedDate = 19,
					 colWorkstationId = 20,
					 colCloseBy = 21,
					 colClosedByDisplayId = 22,
					 colClosedDate = 23,
					 colChangeCounter = 24,
					 colSupplierID = 25,
					 colSupplierName = 26,
					 colThirdPartyDrugCodeId =27,
					 colThirdPartyDrugCode =28
				 	 }

		/// <summary>
		/// Pushed onto the exception call stack, together with the method name, in every catch
		/// block.
		/// </summary>
		private const string CLASS_NAME = "InventoryOpenCloseBottle";
		/// <summary>
		/// Built by InitGrid and read by BindControls and Grid.ResizeGridColumns. It is null until
		/// InitGrid has run, so BindControls must not run before it.
		/// </summary>
		private Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;
		private int gridColumnsCount;
		/// <summary>
		/// True only inside LoadListsAndCombos. RetrieveBottles does nothing while it is set.
		/// </summary>
		private bool bLoading;
		private Tortara.Framework.WebAPI.Inventory.Shared.BulkBottleInfo oBulkBottleInfo = new Tortara.Framework.WebAPI.Inventory.Shared.BulkBottleInfo();
		/// <summary>
		/// Replaced with a new DataSet on every retrieve. Its first table feeds the grid, the
		/// currency manager, the label bindings, the duplicate-open filter and the status lookups.
		/// </summary>
		private DataSet dsInventoryBottle = new DataSet();
		protected System.Data.DataRow currentRow;
		protected DataRowView currentRowView;
		private Tortara.Framework.Controls.NPanel pnlDetails;
		private Tortara.Framework.Controls.NNicePanel pnlDetails1;
		private Tortara.Framework.Controls.NGroupBox grpBulkBottleInformation;
		private Tortara.Framework.Controls.NLabel lblWorkstationId;
		private Tortara.Framework.Controls.NLabel lblWorkstationIDValue;
		private Tortara.Framework.Controls.NLabel lblDoseType;
		private Tortara.Framework.Controls.NLabel lblDrugTypeValue;
		private Tortara.Framework.Controls.NLabel lblDrugType;
		private Tortara.Framework.Controls.NLabel lblDoseTypeValue;
		private Tortara.Framework.Controls.NLabel lblCurrentBottleStatusValue;
		private Tortara.Framework.Controls.NLabel lblCurrentVolume;
		private Tortara.Framework.Controls.NLabel lblCurrentBottleVolumeValue;
		private Tortara.Framework.Controls.NLabel lblmgs;
		private Tortara.Framework.Controls.NLabel lblCurrentBottleStatus;
		private Tortara.Framework.Controls.NLabel lblLotNumber;
		private Tortara.Framework.Controls.NLabel lblBottleNumber;
		private Tortara.Framework.Controls.NLabel lblBottleNumberValue;
		private Tortara.Framework.Controls.NLabel lblLotNumberValue;
		/// <summary>
		/// Currency manager for the current first table. It stays null until BindControls first
		/// runs, which is why SetButtonState and the grid handlers check it for null.
		/// </summary>
		protected CurrencyManager cm;
		private Tortara.Framework.Controls.NPanel pnlGridBottom;
		/// <summary>
		/// Code tables taken from the application object in Display. LoadListsAndCombos uses them
		/// to fill the type combos.
		/// </summary>
		private CodeTable ctCodeTables;
		private bool mbIncludeAllCurrentOpen;
		private Tortara.Framework.Controls.NGroupBox grpSelect;
		/// <summary>
		/// Together with the two radio buttons below, this decides which flags RetrieveBottles
		/// sends. Only the first two map to a parameter. When the default all-bottles button is
		/// checked, both flags go as false.
		/// </summary>
		private Tortara.Framework.Controls.NRadioButton radAllOpenBottles;
		private Tortara.Framework.Controls.NRadioButton radCurrentOpenBottlesforthisWorkstation;
		private Tortara.Framework.Controls.NRadioButton radAllBottlesfordrugdoseType;
		private Tortara.Framework.Controls.NPanel pnlGrid;
		private Tortara.Framework.Controls.NGrid grdDetails;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.GroupByRow groupByRow1;
		private System.ComponentModel.IContainer components;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Tortara.Framework.Controls.NStandardCombo cboSiteFilter;
		private Tortara.Framework.Controls.NLabel nLabel1;
		

		#region Constructors

		/// <summary>
		/// Builds the controls only. Data loading waits for Display, because MainSDIForm and the
		/// code tables are not available until then.
		/// </summary>
		public InventoryOpenCloseBottle()
		{
			InitializeComponent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container owns the components created in InitializeComponent and
			// releases them here.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Init Grid

		/// <summary>
		/// Fills columnInfo with the label, visibility and display order for each grid column. It
		/// must run before the first BindControls call. The visible order runs from Lot Number at 1
		/// to Bulk Barcode at 9.
		/// </summary>
		private void InitGrid()
		{
			string methodName = "InitGrid";

			try
			{
				// The array size must match the 29 members of gridColumns, 0 to 28. BindControls
				// walks this array by index over the grid columns.
				gridColumnsCount = 29;
				columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnsCount];

				// Only the columns set here are visible. Every other entry keeps its default
				// values and stays hidden.
				columnInfo[(int)gridColumns.colLotNumber].columnLabel = "Lot Number";
				columnInfo[(int)gridColumns.colLotNumber].columnVisible = true;
				columnInfo[(int)gridColumns.colLotNumber].columnDisplayIndex = 1;
				columnInfo[(int)gridColumns.colBottleNumber].columnLabel = "Bottle Number";
				columnInfo[(int)gridColumns.colBottleNumber].columnVisible = true;
				columnInfo[(int)gridColumns.colBottleNumber].columnDisplayIndex = 2;
				columnInfo[(int)gridColumns.colCurrentAmount].columnLabel = "Current";
				columnInfo[(int)gridColumns.colCurrentAmount].columnVisible = true;
				columnInfo[(int)gridColumns.colCurrentAmount].columnDisplayIndex = 3;
				columnInfo[(int)gridColumns.colStatusDescription].columnLabel = "Current Status";
				columnInfo[(int)gridColumns.colStatusDescription].columnVisible = true;
				columnInfo[(int)gridColumns.colStatusDescription].columnDisplayIndex = 4;
				columnInfo[(int)gridColumns.colDrugTypeDesc].columnLabel = "Drug Type";
				columnInfo[(int)gridColumns.colDrugTypeDesc].columnVisible = true;
				columnInfo[(int)gridColumns.colDrugTypeDesc].columnDisplayIndex = 5;
				columnInfo[(int)gridColumns.colDoseTypeDesc].columnLabel = "Dose Type";
				columnInfo[(int)gridColumns.colDoseTypeDesc].columnVisible = true;
				columnInfo[(int)gridColumns.colDoseTypeDesc].columnDisplayIndex = 6;
				columnInfo[(int)gridColumns.colOpenedByDisplayId].columnLabel = "Opened By";
				columnInfo[(int)gridColumns.colOpenedByDisplayId].columnVisible = true;
				columnInfo[(int)gridColumns.colOpenedByDisplayId].columnDisplayIndex = 7;
				columnInfo[(int)gridColumns.colWorkstationId].columnLabel = "Workstation";
				columnInfo[(int)gridColumns.colWorkstationId].columnVisible = true;
				columnInfo[(int)gridColumns.colWorkstationId].columnDisplayIndex = 8;
				// This is the only column given a width percent, so it takes the remaining width
				// when the columns are resized.
				columnInfo[(int)gridColumns.colWorkstationId].columnDisplayWidthPercent = 100;
                // The bulk barcode column is shown last, at index 9. It is also the column the
                // scanner lookup searches for the scanned id.
                columnInfo[(int)gridColumns.colBulkBottleId].columnLabel = "Bulk Barcode";
                columnInfo[(int)gridColumns.colBulkBottleId].columnVisible = true;
                columnInfo[(int)gridColumns.colBulkBottleId].columnDisplayIndex = 9;

            }
            catch (TortaraException e)
			{
				// Adding this frame lets the exception carry a readable path of class and method
				// names up to the handler that finally shows it.
				e.CallStack.Push(CLASS_NAME, methodName);
				throw e;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		#endregion

		/// <summary>
		/// Closes the screen through the base Close overload, passing the Tag string. A null Tag
		/// makes ToString throw, and that error is shown through Error.Show instead of the screen
		/// closing.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			string methodName = "btnClose_Click";

			try
			{
				this.Close(this.Tag.ToString());
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(doExc);
			}
			catch (SqlException doExc)
			{
				Error.Show(new TortaraException("", CLASS_NAME,methodName, doExc));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
			}
		}
		
		/// <summary>
		/// Builds the filter parameters from the current control values, fetches the bottle
		/// DataSet, rebinds the grid and refreshes the button. Display, RefreshScreen, the combo
		/// and radio handlers, and both successful open and close paths all call it.
		/// </summary>
		private void RetrieveBottles()
		{
			string methodName = "RetrieveBottles";

			try
			{
				// While the combos are being filled, their change events call this method. The
				// bLoading guard stops a query from running with half-set filters.
				if (this.bLoading == false)
				{
					System.Collections.ArrayList arrayParameters = new System.Collections.ArrayList();
					// SelectedValue is passed as it stands. The value each combo holds after
					// LoadListsAndCombos decides the drug, dose and unit filters.
					arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@drug_type_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, cboDrugType.SelectedValue));
					arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@dose_type_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, cboDoseType.SelectedValue));
					arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@unit_type_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, cboBulkType.SelectedValue));
					// include_all_bottles is always sent as 0. The scope of the result comes from
					// the two radio button flags that follow.
					arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@include_all_bottles", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, 0));
					//If I include all open bottles, don't include workstation open bottles since it's overkill.
					arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@include_workstation_opened_bottles", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, this.radCurrentOpenBottlesforthisWorkstation.Checked));
					arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@include_all_open_bottles", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, this.radAllOpenBottles.Checked));
					// The machine name lets the server decide which bottles belong to this
					// workstation when the workstation filter is on.
					arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@workstation_id", System.Data.SqlDbType.VarChar, 25, System.Data.ParameterDirection.Input, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName));
					// The site id is converted to an int even though the parameter is declared as
					// VarChar 25.
					arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@site_id", System.Data.SqlDbType.VarChar, 25, System.Data.ParameterDirection.Input, Convert.ToInt32(this.cboSiteFilter.SelectedValue)));
					// The remote call runs on a thread pool task and is waited on with Result, so
					// the UI thread blocks until the data arrives. Running it on a task keeps the
					// inner Result from waiting on the UI context.
					this.dsInventoryBottle = (System.Threading.Tasks.Task.Run(() =>
                    {
                        // GetData returns a task whose Result is the DataSet. The captured
                        // parameter list is only read on the worker thread while the UI thread
                        // waits, so nothing changes it during the call.
                        return RemoteDataAccessServiceWrapper.GetData("inv_bulk_bottle_inventory_retrieve_p", false, arrayParameters).Result;
                    })).Result;

                    // The grid is bound before the button state is set, because SetButtonState
                    // reads the currency manager that BindControls creates.
                    BindControls();
					// After a rebind no row is selected. If the new result is empty,
					// SetButtonState hides the open/close button.
					SetButtonState();
				}
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				throw doExc;
			}
			catch (SqlException doExc)
			{
				throw new TortaraException("", CLASS_NAME, methodName, doExc);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		/// <summary>
		/// Event-handler overload wired to the site combo's SelectedIndexChanged and to the type
		/// combos' SelectedValueChanged. Because it sits at the UI boundary, it shows errors rather
		/// than rethrowing them.
		/// </summary>
		private void RetrieveBottles(object sender, System.EventArgs e)
		{
			string methodName = "RetrieveBottles";

			try
			{
				RetrieveBottles();
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(doExc);
			}
			catch (SqlException doExc)
			{
				Error.Show(new TortaraException("", CLASS_NAME,methodName, doExc));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
			}
		}

		/// <summary>
		/// Order matters here. The combos are filled first, while retrieves are blocked. InitGrid
		/// then prepares columnInfo, which BindControls needs. Only then does the first retrieve
		/// run, and the permission check enables or disables the open/close button.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string methodName = "Display()";

			try
            {
                // The main panel is hidden while the screen loads, and the finally block shows it
                // again even if an exception is thrown.
                this.pnlMain.Visible = false;
                // MainSDIForm must be set before anything reads appObject, including the code
                // tables on the next line and the site combo fill.
                MainSDIForm = (MainForm)SdiParent;
				ctCodeTables = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).CodeTables;

				IsInventoryAware = true;
			
				LoadListsAndCombos();
				InitGrid();
				RetrieveBottles();
				// Open and close both need add, delete and edit rights on bulk inventory. Without
				// all three, the button is disabled.
				if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 87) == true
					&& ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 87) == true
					&& ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 87) == true)
				{
				// The button stays enabled only when all three rights are present. SetButtonState
				// may still hide it later when the grid is empty.
				this.btnOpenClose.Enabled = true;
				}
				else
				{
				this.btnOpenClose.Enabled = false;
				}
				
				// The screen is shown only after a successful load. The finally block still makes
				// the main panel visible again when an exception is thrown.
				this.Show();

			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				throw doExc;
			}
			catch (SqlException doExc)
			{
				throw new TortaraException("", CLASS_NAME, methodName, doExc);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
			finally
            {
                this.pnlMain.Visible = true;
            }
		}
		
		/// <summary>
		/// Called from outside to bring the screen up to date after inventory changes elsewhere. It
		/// does nothing unless NeedsInventoryRefresh is set.
		/// </summary>
		public override void RefreshScreen()
		{
			string methodName = "RefreshScreen";

			try
            {
                // The screen reloads only when it has been flagged for an inventory refresh, and
                // the flag is cleared only after the reload succeeds.
                if (NeedsInventoryRefresh)
				{
					// bLoading is false here. If refilling the site combo changes its selection,
					// the SelectedIndexChanged handler runs a retrieve before the explicit one
					// below.
					Tortara.Framework.Common.Forms.CommonMethods.FillSiteCombo(this.cboSiteFilter, ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID, ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SiteList, ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SiteID);
					RetrieveBottles();
				
					// The labels are emptied only when rows exist but none is selected. If the
					// grid is empty, they keep their earlier text.
					if (this.grdDetails.SelectedRows.Count == 0 && this.grdDetails.DataRows.Count > 0)
					{
						this.lblBottleNumberValue.Text = "";
						this.lblCurrentBottleStatusValue.Text = "";
						this.lblCurrentBottleVolumeValue.Text = "";
						this.lblDoseTypeValue.Text = "";
						this.lblDrugTypeValue.Text = "";
						this.lblLotNumberValue.Text = "";
						this.lblBottleNumberValue.Text = "";
						this.lblWorkstationIDValue.Text = "";
					}
                    // This line is skipped when the reload throws, so a failed refresh is tried
                    // again on the next call.
                    NeedsInventoryRefresh = false;
                }
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				throw doExc;
			}
			catch (SqlException doExc)
			{
				throw new TortaraException("", CLASS_NAME, methodName, doExc);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		/// <summary>
		/// Fills the site, bulk type, dose type and drug type combos. It needs MainSDIForm and
		/// ctCodeTables to be set, so Display calls it after assigning both.
		/// </summary>
		private void LoadListsAndCombos()
		{
			string methodName = "LoadListsAndCombos";

			try
			{
				// This flag must stay true until all the combos are set, or each SelectedIndex
				// change would trigger a retrieve. If an exception is thrown, the flag stays true.
				this.bLoading = true;
				
				//IOU site drop down
				Tortara.Framework.Common.Forms.CommonMethods.FillSiteCombo(this.cboSiteFilter, ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID, ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SiteList, ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SiteID);

				// The numbers passed to BindComboBox pick which code table fills each combo: 80
				// here, 60 for dose type and 7 for drug type.
				this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboBulkType, 80);
				// The bulk type combo is filled but locked, so its value is fixed to whatever
				// BindComboBox selects.
				this.cboBulkType.Enabled =false;

				this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboDoseType, 60, false, true);
				// Index 1 is selected rather than 0. The true flag passed to BindComboBox most
				// likely adds a leading entry, so this picks the first real item, but that depends
				// on BindComboBox, which is not shown.
				this.cboDoseType.SelectedIndex = 1;

				this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboDrugType,7, false, true);
				// As with dose type, this picks index 1, not 0, while retrieves are still blocked.
				this.cboDrugType.SelectedIndex = 1;

				// Once the flag is cleared, later changes to any of the four combos run a
				// retrieve.
				this.bLoading = false;
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				throw doExc;
			}
			catch (SqlException doExc)
			{
				throw new TortaraException("", CLASS_NAME, methodName, doExc);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}

		}
		
		/// <summary>
		/// Sets the open/close button from the status of the row at the currency manager position.
		/// For example, status 2 gives "&amp;Close Bottle", where the ampersand makes Alt+C the
		/// shortcut. Status 1, 4 or 10 gives "&amp;Open Bottle". With no manager position and an
		/// empty grid, the button is hidden. When the manager is null but rows exist, nothing
		/// changes.
		/// </summary>
		private void SetButtonState()
		{
			string methodName = "SetButtonState";

			try
			{
				//First, set the buttons
				if (this.cm != null && this.cm.Position >= 0)
				{
					// The table row is reached through the currency manager position, and the
					// status is parsed from its string form. A null status would throw a format
					// error here.
					int intBottleStatusId = int.Parse(this.dsInventoryBottle.Tables[0].Rows[this.cm.Position]["bottle_status_id"].ToString());
					this.btnOpenClose.Visible = true;

					// A status that is not 1, 2, 4 or 10 leaves the button text as it was before.
					if (intBottleStatusId == 2) //2 is Open
					{
						this.btnOpenClose.Text = "&Close Bottle";
					}
					else if (intBottleStatusId == 1 || intBottleStatusId == 4 || intBottleStatusId == 10) //If Bottle Status_id is Closed, Undefined or Wasted
					{
						this.btnOpenClose.Text = "&Open Bottle";
					}
				}
				else if (this.grdDetails.DataRows.Count == 0)
				{
					this.btnOpenClose.Visible = false;
				}
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				throw doExc;
			}
			catch (SqlException doExc)
			{
				throw new TortaraException("", CLASS_NAME, methodName, doExc);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		/// <summary>
		/// Keeps the grid's single selected row in step with the currency manager. It stores the
		/// current row view that OpenCloseBottle reads, and updates the button text.
		/// </summary>
		protected void cm_PositionChanged(object sender, EventArgs e)
		{
			string methodName = "cm_PositionChanged()";

			try
			{
				// The bounds check guards against a position left over from a larger result after
				// the grid has been rebound.
				if (this.cm.Position >= 0 && grdDetails.DataRows.Count > 0 && this.cm.Position < this.grdDetails.DataRows.Count)
				{
					this.grdDetails.SelectedRows.Clear();
					this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[cm.Position]);
					// currentRowView is the row that the open and close calls and the duplicate
					// filter take their ids from. It is refreshed here, on click and on key up.
					this.currentRowView = (DataRowView)cm.Current;
					this.SetButtonState();
				}

			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(doExc);
			}
			catch (SqlException doExc)
			{
				Error.Show(new TortaraException("", CLASS_NAME,methodName, doExc));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
			}
		}

		#region Bind Controls

		/// <summary>
		/// Rebinds the grid to the first table of the newest DataSet, applies columnInfo to the
		/// columns, and creates the currency manager. It then subscribes the position handler,
		/// clears any selection and resets the button caption.
		/// </summary>
		private void BindControls()
		{
			string methodName = "BindControls";

			try
			{	
				// BeginInit and EndInit batch the rebinding and the column changes, so the grid
				// lays itself out once instead of after each column update.
				this.grdDetails.BeginInit();
				this.grdDetails.DataBindings.Clear();		
				//We need to turn off navigation at a cellular level, because CurrencyManager can't
				//work with multiple cells.
				this.grdDetails.AllowCellNavigation = false;
				// Cell navigation must be off before the grid is bound, so that the grid's single
				// row position can stay in step with the currency manager.
				this.grdDetails.DataSource = this.dsInventoryBottle.Tables[0];
				
				// This assumes the grid has at least as many columns as columnInfo, in the order
				// of gridColumns, which the retrieve procedure must supply.
				for (int i = 0; i < this.columnInfo.Length; i++)
				{
					// Columns not set up in InitGrid keep the default entry, so they are hidden,
					// untitled and given display index 0.
					this.grdDetails.Columns[i].Visible = columnInfo[i].columnVisible;
					this.grdDetails.Columns[i].Title = columnInfo[i].columnLabel;
					this.grdDetails.Columns[i].VisibleIndex = columnInfo[i].columnDisplayIndex;
				}
				this.grdDetails.EndInit();
				
				// Sizes the visible columns from columnInfo. The workstation column's 100 percent
				// width makes it absorb the remaining width.
				Grid.ResizeGridColumns(this.columnInfo, this.grdDetails);

				//Bind the Currency Manager to the Grid data source
				this.cm = (CurrencyManager) this.BindingContext[this.dsInventoryBottle.Tables[0]];

				//Bind the CurrencyPositionChanged event.
				this.cm.PositionChanged += new EventHandler(cm_PositionChanged);

				// With rows present, any selection the grid made while binding is dropped. The
				// detail labels only fill again when the user clicks, uses a key or scans.
				if (this.grdDetails.DataRows.Count > 0)
				{
					// Selection is cleared after every rebind, so after a refresh the user has to
					// pick a bottle again.
					this.grdDetails.SelectedRows.Clear();
				}

				if (this.grdDetails.SelectedRows.Count == 0)
				{
					// The neutral caption stays until a row is chosen. SetButtonState then
					// replaces it with Open or Close.
					this.btnOpenClose.Text = "Open/Close Bottles";
				}
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				throw doExc;
			}
			catch (SqlException doExc)
			{
				throw new TortaraException("", CLASS_NAME, methodName, doExc);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
			PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
			PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
			PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
			PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
			PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
			PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Solsalio.Client.InventoryOpenCloseBottle));
			this.pnlTop = new Tortara.Framework.Controls.NPanel();
			this.cboSiteFilter = new Tortara.Framework.Controls.NStandardCombo();
			this.nLabel1 = new Tortara.Framework.Controls.NLabel();
			this.cboDoseType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblTopDoseType = new Tortara.Framework.Controls.NLabel();
			this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblTopDrugType = new Tortara.Framework.Controls.NLabel();
			this.cboBulkType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblBulkType = new Tortara.Framework.Controls.NLabel();
			this.pnlBottom = new Tortara.Framework.Controls.NPanel();
			this.btnClose = new Tortara.Framework.Controls.NButton();
			this.btnOpenClose = new Tortara.Framework.Controls.NButton();
			this.pnlGridBottom = new Tortara.Framework.Controls.NPanel();
			this.grpSelect = new Tortara.Framework.Controls.NGroupBox();
			this.radAllOpenBottles = new Tortara.Framework.Controls.NRadioButton();
			this.radCurrentOpenBottlesforthisWorkstation = new Tortara.Framework.Controls.NRadioButton();
			this.radAllBottlesfordrugdoseType = new Tortara.Framework.Controls.NRadioButton();
			this.pnlDetails = new Tortara.Framework.Controls.NPanel();
			this.pnlDetails1 = new Tortara.Framework.Controls.NNicePanel();
			this.grpBulkBottleInformation = new Tortara.Framework.Controls.NGroupBox();
			this.lblWorkstationId = new Tortara.Framework.Controls.NLabel();
			this.lblWorkstationIDValue = new Tortara.Framework.Controls.NLabel();
			this.lblDoseType = new Tortara.Framework.Controls.NLabel();
			this.lblDrugTypeValue = new Tortara.Framework.Controls.NLabel();
			this.lblDrugType = new Tortara.Framework.Controls.NLabel();
			this.lblDoseTypeValue = new Tortara.Framework.Controls.NLabel();
			this.lblCurrentBottleStatusValue = new Tortara.Framework.Controls.NLabel();
			this.lblCurrentVolume = new Tortara.Framework.Controls.NLabel();
			this.lblCurrentBottleVolumeValue = new Tortara.Framework.Controls.NLabel();
			this.lblmgs = new Tortara.Framework.Controls.NLabel();
			this.lblCurrentBottleStatus = new Tortara.Framework.Controls.NLabel();
			this.lblLotNumber = new Tortara.Framework.Controls.NLabel();
			this.lblBottleNumber = new Tortara.Framework.Controls.NLabel();
			this.lblBottleNumberValue = new Tortara.Framework.Controls.NLabel();
			this.lblLotNumberValue = new Tortara.Framework.Controls.NLabel();
			this.pnlGrid = new Tortara.Framework.Controls.NPanel();
			this.grdDetails = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.pnlMain.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlGridBottom.SuspendLayout();
			this.grpSelect.SuspendLayout();
			this.pnlDetails.SuspendLayout();
			this.pnlDetails1.SuspendLayout();
			this.grpBulkBottleInformation.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlGrid);
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Controls.Add(this.pnlGridBottom);
			this.pnlMain.Controls.Add(this.pnlDetails);
			this.pnlMain.Controls.Add(this.pnlBottom);
			resources.ApplyResources(this.pnlMain, "pnlMain");
			// 
			// pnlTop
			// 
			this.pnlTop.AssociatedLabel = null;
			this.pnlTop.BackColor = System.Drawing.Color.Transparent;
			this.pnlTop.CanGrowHorizontally = false;
			this.pnlTop.CanGrowVertically = false;
			this.pnlTop.Controls.Add(this.cboSiteFilter);
			this.pnlTop.Controls.Add(this.nLabel1);
			this.pnlTop.Controls.Add(this.cboDoseType);
			this.pnlTop.Controls.Add(this.lblTopDoseType);
			this.pnlTop.Controls.Add(this.cboDrugType);
			this.pnlTop.Controls.Add(this.lblTopDrugType);
			this.pnlTop.Controls.Add(this.cboBulkType);
			this.pnlTop.Controls.Add(this.lblBulkType);
			resources.ApplyResources(this.pnlTop, "pnlTop");
			this.pnlTop.FixedHeight = 0;
			this.pnlTop.FixedWidth = 0;
			this.pnlTop.HeightFactor = 1;
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Required = false;
			this.pnlTop.WidthFactor = 1;
			// 
			// cboSiteFilter
			// 
			this.cboSiteFilter.AssociatedLabel = null;
			this.cboSiteFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboSiteFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSiteFilter.FormattingEnabled = true;
			this.cboSiteFilter.IsDirty = false;
			resources.ApplyResources(this.cboSiteFilter, "cboSiteFilter");
			this.cboSiteFilter.Name = "cboSiteFilter";
			this.cboSiteFilter.Required = false;
			this.cboSiteFilter.SelectedIndexChanged += new System.EventHandler(this.RetrieveBottles);
			// 
			// nLabel1
			// 
			this.nLabel1.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel1, "nLabel1");
			this.nLabel1.IsDataLabel = false;
			this.nLabel1.Name = "nLabel1";
			this.nLabel1.Required = false;
			// 
			// cboDoseType
			// 
			this.cboDoseType.AssociatedLabel = null;
			this.cboDoseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDoseType.IsDirty = false;
			resources.ApplyResources(this.cboDoseType, "cboDoseType");
			this.cboDoseType.Name = "cboDoseType";
			this.cboDoseType.Required = false;
			this.cboDoseType.SelectedValueChanged += new System.EventHandler(this.RetrieveBottles);
			// 
			// lblTopDoseType
			// 
			this.lblTopDoseType.AssociatedLabel = null;
			this.lblTopDoseType.IsDataLabel = false;
			resources.ApplyResources(this.lblTopDoseType, "lblTopDoseType");
			this.lblTopDoseType.Name = "lblTopDoseType";
			this.lblTopDoseType.Required = false;
			// 
			// cboDrugType
			// 
			this.cboDrugType.AssociatedLabel = null;
			this.cboDrugType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDrugType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDrugType.IsDirty = false;
			resources.ApplyResources(this.cboDrugType, "cboDrugType");
			this.cboDrugType.Name = "cboDrugType";
			this.cboDrugType.Required = false;
			this.cboDrugType.SelectedValueChanged += new System.EventHandler(this.RetrieveBottles);
			// 
			// lblTopDrugType
			// 
			this.lblTopDrugType.AssociatedLabel = null;
			this.lblTopDrugType.IsDataLabel = false;
			resources.ApplyResources(this.lblTopDrugType, "lblTopDrugType");
			this.lblTopDrugType.Name = "lblTopDrugType";
			this.lblTopDrugType.Required = false;
			// 
			// cboBulkType
			// 
			this.cboBulkType.AssociatedLabel = null;
			this.cboBulkType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboBulkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBulkType.IsDirty = false;
			resources.ApplyResources(this.cboBulkType, "cboBulkType");
			this.cboBulkType.Name = "cboBulkType";
			this.cboBulkType.Required = false;
			this.cboBulkType.SelectedValueChanged += new System.EventHandler(this.RetrieveBottles);
			// 
			// lblBulkType
			// 
			this.lblBulkType.AssociatedLabel = null;
			this.lblBulkType.IsDataLabel = false;
			resources.ApplyResources(this.lblBulkType, "lblBulkType");
			this.lblBulkType.Name = "lblBulkType";
			this.lblBulkType.Required = false;
			// 
			// pnlBottom
			// 
			this.pnlBottom.AssociatedLabel = null;
			this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
			this.pnlBottom.CanGrowHorizontally = false;
			this.pnlBottom.CanGrowVertically = false;
			this.pnlBottom.Controls.Add(this.btnClose);
			this.pnlBottom.Controls.Add(this.btnOpenClose);
			resources.ApplyResources(this.pnlBottom, "pnlBottom");
			this.pnlBottom.FixedHeight = 0;
			this.pnlBottom.FixedWidth = 0;
			this.pnlBottom.HeightFactor = 1;
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Required = false;
			this.pnlBottom.WidthFactor = 1;
			// 
			// btnClose
			// 
			this.btnClose.AssociatedLabel = null;
			this.btnClose.AssociatedMenuName = null;
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnOpenClose
			// 
			resources.ApplyResources(this.btnOpenClose, "btnOpenClose");
			this.btnOpenClose.AssociatedLabel = null;
			this.btnOpenClose.AssociatedMenuName = null;
			this.btnOpenClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
			this.btnOpenClose.Name = "btnOpenClose";
			this.btnOpenClose.Required = false;
			this.btnOpenClose.Click += new System.EventHandler(this.btnOpenClose_Click);
			// 
			// pnlGridBottom
			// 
			this.pnlGridBottom.AssociatedLabel = null;
			this.pnlGridBottom.BackColor = System.Drawing.Color.Transparent;
			this.pnlGridBottom.CanGrowHorizontally = false;
			this.pnlGridBottom.CanGrowVertically = false;
			this.pnlGridBottom.Controls.Add(this.grpSelect);
			resources.ApplyResources(this.pnlGridBottom, "pnlGridBottom");
			this.pnlGridBottom.FixedHeight = 0;
			this.pnlGridBottom.FixedWidth = 0;
			this.pnlGridBottom.HeightFactor = 1;
			this.pnlGridBottom.Name = "pnlGridBottom";
			this.pnlGridBottom.Required = false;
			this.pnlGridBottom.WidthFactor = 1;
			// 
			// grpSelect
			// 
			this.grpSelect.AssociatedLabel = null;
			this.grpSelect.CanGrowHorizontally = false;
			this.grpSelect.CanGrowVertically = false;
			this.grpSelect.Controls.Add(this.radAllOpenBottles);
			this.grpSelect.Controls.Add(this.radCurrentOpenBottlesforthisWorkstation);
			this.grpSelect.Controls.Add(this.radAllBottlesfordrugdoseType);
			resources.ApplyResources(this.grpSelect, "grpSelect");
			this.grpSelect.FixedHeight = 0;
			this.grpSelect.FixedWidth = 0;
			this.grpSelect.ForeColor = System.Drawing.Color.Black;
			this.grpSelect.HeightFactor = 1;
			this.grpSelect.Name = "grpSelect";
			this.grpSelect.Required = false;
			this.grpSelect.TabStop = false;
			this.grpSelect.WidthFactor = 1;
			// 
			// radAllOpenBottles
			// 
			this.radAllOpenBottles.AssociatedLabel = null;
			resources.ApplyResources(this.radAllOpenBottles, "radAllOpenBottles");
			this.radAllOpenBottles.IsDirty = false;
			this.radAllOpenBottles.Name = "radAllOpenBottles";
			this.radAllOpenBottles.Required = false;
			this.radAllOpenBottles.UseVisualStyleBackColor = true;
			this.radAllOpenBottles.CheckedChanged += new System.EventHandler(this.radAllOpenBottles_CheckedChanged);
			// 
			// radCurrentOpenBottlesforthisWorkstation
			// 
			this.radCurrentOpenBottlesforthisWorkstation.AssociatedLabel = null;
			resources.ApplyResources(this.radCurrentOpenBottlesforthisWorkstation, "radCurrentOpenBottlesforthisWorkstation");
			this.radCurrentOpenBottlesforthisWorkstation.IsDirty = false;
			this.radCurrentOpenBottlesforthisWorkstation.Name = "radCurrentOpenBottlesforthisWorkstation";
			this.radCurrentOpenBottlesforthisWorkstation.Required = false;
			this.radCurrentOpenBottlesforthisWorkstation.UseVisualStyleBackColor = true;
			this.radCurrentOpenBottlesforthisWorkstation.CheckedChanged += new System.EventHandler(this.radCurrentOpenBottlesforthisWorkstation_CheckedChanged);
			// 
			// radAllBottlesfordrugdoseType
			// 
			this.radAllBottlesfordrugdoseType.AssociatedLabel = null;
			resources.ApplyResources(this.radAllBottlesfordrugdoseType, "radAllBottlesfordrugdoseType");
			this.radAllBottlesfordrugdoseType.Checked = true;
			this.radAllBottlesfordrugdoseType.IsDirty = false;
			this.radAllBottlesfordrugdoseType.Name = "radAllBottlesfordrugdoseType";
			this.radAllBottlesfordrugdoseType.Required = false;
			this.radAllBottlesfordrugdoseType.TabStop = true;
			this.radAllBottlesfordrugdoseType.UseVisualStyleBackColor = true;
			this.radAllBottlesfordrugdoseType.CheckedChanged += new System.EventHandler(this.radAllBottlesfordrugdoseType_CheckedChanged);
			// 
			// pnlDetails
			// 
			this.pnlDetails.AssociatedLabel = null;
			this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetails.CanGrowHorizontally = false;
			this.pnlDetails.CanGrowVertically = false;
			this.pnlDetails.Controls.Add(this.pnlDetails1);
			resources.ApplyResources(this.pnlDetails, "pnlDetails");
			this.pnlDetails.FixedHeight = 0;
			this.pnlDetails.FixedWidth = 0;
			this.pnlDetails.HeightFactor = 1;
			this.pnlDetails.Name = "pnlDetails";
			this.pnlDetails.Required = false;
			this.pnlDetails.WidthFactor = 1;
			// 
			// pnlDetails1
			// 
			this.pnlDetails1.AssociatedLabel = null;
			this.pnlDetails1.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetails1.CanGrowHorizontally = false;
			this.pnlDetails1.CanGrowVertically = false;
			containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
			containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			containerImage1.Image = null;
			containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Default;
			containerImage1.Transparency = 50;
			this.pnlDetails1.ContainerImage = containerImage1;
			this.pnlDetails1.Controls.Add(this.grpBulkBottleInformation);
			resources.ApplyResources(this.pnlDetails1, "pnlDetails1");
			this.pnlDetails1.FixedHeight = 0;
			this.pnlDetails1.FixedWidth = 0;
			headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			headerImage1.Image = null;
			this.pnlDetails1.FooterImage = headerImage1;
			this.pnlDetails1.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
			this.pnlDetails1.FooterVisible = false;
			this.pnlDetails1.ForeColor = System.Drawing.Color.Black;
			headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Medical;
			headerImage2.Image = null;
			this.pnlDetails1.HeaderImage = headerImage2;
			this.pnlDetails1.HeaderText = "NPanelBase";
			this.pnlDetails1.HeaderVisible = false;
			this.pnlDetails1.HeightFactor = 1;
			this.pnlDetails1.IsExpanded = true;
			this.pnlDetails1.Name = "pnlDetails1";
			this.pnlDetails1.OriginalFooterVisible = false;
			this.pnlDetails1.OriginalHeight = 0;
			this.pnlDetails1.Required = false;
			containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
			containerStyle1.BaseColor = System.Drawing.Color.Transparent;
			containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
			containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.FactoryStyle;
			containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Top;
			containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
			containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
			containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
			containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			containerStyle1.ForeColor = System.Drawing.Color.Black;
			containerStyle1.Shape = PureComponents.NicePanel.Shape.FactoryTabOnly;
			panelStyle1.ContainerStyle = containerStyle1;
			panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
			panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
			panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
			panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.GlassFade;
			panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
			panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
			panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Auto;
			panelStyle1.FooterStyle = panelHeaderStyle1;
			panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
			panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
			panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
			panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
			panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
			panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
			panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Normal;
			panelStyle1.HeaderStyle = panelHeaderStyle2;
			this.pnlDetails1.Style = panelStyle1;
			this.pnlDetails1.WidthFactor = 1;
			// 
			// grpBulkBottleInformation
			// 
			this.grpBulkBottleInformation.AssociatedLabel = null;
			this.grpBulkBottleInformation.CanGrowHorizontally = false;
			this.grpBulkBottleInformation.CanGrowVertically = false;
			this.grpBulkBottleInformation.Controls.Add(this.lblWorkstationId);
			this.grpBulkBottleInformation.Controls.Add(this.lblWorkstationIDValue);
			this.grpBulkBottleInformation.Controls.Add(this.lblDoseType);
			this.grpBulkBottleInformation.Controls.Add(this.lblDrugTypeValue);
			this.grpBulkBottleInformation.Controls.Add(this.lblDrugType);
			this.grpBulkBottleInformation.Controls.Add(this.lblDoseTypeValue);
			this.grpBulkBottleInformation.Controls.Add(this.lblCurrentBottleStatusValue);
			this.grpBulkBottleInformation.Controls.Add(this.lblCurrentVolume);
			this.grpBulkBottleInformation.Controls.Add(this.lblCurrentBottleVolumeValue);
			this.grpBulkBottleInformation.Controls.Add(this.lblmgs);
			this.grpBulkBottleInformation.Controls.Add(this.lblCurrentBottleStatus);
			this.grpBulkBottleInformation.Controls.Add(this.lblLotNumber);
			this.grpBulkBottleInformation.Controls.Add(this.lblBottleNumber);
			this.grpBulkBottleInformation.Controls.Add(this.lblBottleNumberValue);
			this.grpBulkBottleInformation.Controls.Add(this.lblLotNumberValue);
			this.grpBulkBottleInformation.FixedHeight = 0;
			this.grpBulkBottleInformation.FixedWidth = 0;
			this.grpBulkBottleInformation.HeightFactor = 1;
			resources.ApplyResources(this.grpBulkBottleInformation, "grpBulkBottleInformation");
			this.grpBulkBottleInformation.Name = "grpBulkBottleInformation";
			this.grpBulkBottleInformation.Required = false;
			this.grpBulkBottleInformation.TabStop = false;
			this.grpBulkBottleInformation.WidthFactor = 1;
			// 
			// lblWorkstationId
			// 
			this.lblWorkstationId.AssociatedLabel = null;
			this.lblWorkstationId.IsDataLabel = false;
			resources.ApplyResources(this.lblWorkstationId, "lblWorkstationId");
			this.lblWorkstationId.Name = "lblWorkstationId";
			this.lblWorkstationId.Required = false;
			// 
			// lblWorkstationIDValue
			// 
			this.lblWorkstationIDValue.AssociatedLabel = null;
			this.lblWorkstationIDValue.IsDataLabel = false;
			resources.ApplyResources(this.lblWorkstationIDValue, "lblWorkstationIDValue");
			this.lblWorkstationIDValue.Name = "lblWorkstationIDValue";
			this.lblWorkstationIDValue.Required = false;
			// 
			// lblDoseType
			// 
			this.lblDoseType.AssociatedLabel = null;
			this.lblDoseType.IsDataLabel = false;
			resources.ApplyResources(this.lblDoseType, "lblDoseType");
			this.lblDoseType.Name = "lblDoseType";
			this.lblDoseType.Required = false;
			// 
			// lblDrugTypeValue
			// 
			this.lblDrugTypeValue.AssociatedLabel = null;
			this.lblDrugTypeValue.IsDataLabel = false;
			resources.ApplyResources(this.lblDrugTypeValue, "lblDrugTypeValue");
			this.lblDrugTypeValue.Name = "lblDrugTypeValue";
			this.lblDrugTypeValue.Required = false;
			// 
			// lblDrugType
			// 
			this.lblDrugType.AssociatedLabel = null;
			this.lblDrugType.IsDataLabel = false;
			resources.ApplyResources(this.lblDrugType, "lblDrugType");
			this.lblDrugType.Name = "lblDrugType";
			this.lblDrugType.Required = false;
			// 
			// lblDoseTypeValue
			// 
			this.lblDoseTypeValue.AssociatedLabel = null;
			this.lblDoseTypeValue.IsDataLabel = false;
			resources.ApplyResources(this.lblDoseTypeValue, "lblDoseTypeValue");
			this.lblDoseTypeValue.Name = "lblDoseTypeValue";
			this.lblDoseTypeValue.Required = false;
			// 
			// lblCurrentBottleStatusValue
			// 
			this.lblCurrentBottleStatusValue.AssociatedLabel = null;
			this.lblCurrentBottleStatusValue.IsDataLabel = false;
			resources.ApplyResources(this.lblCurrentBottleStatusValue, "lblCurrentBottleStatusValue");
			this.lblCurrentBottleStatusValue.Name = "lblCurrentBottleStatusValue";
			this.lblCurrentBottleStatusValue.Required = false;
			// 
			// lblCurrentVolume
			// 
			this.lblCurrentVolume.AssociatedLabel = null;
			this.lblCurrentVolume.IsDataLabel = false;
			resources.ApplyResources(this.lblCurrentVolume, "lblCurrentVolume");
			this.lblCurrentVolume.Name = "lblCurrentVolume";
			this.lblCurrentVolume.Required = false;
			// 
			// lblCurrentBottleVolumeValue
			// 
			this.lblCurrentBottleVolumeValue.AssociatedLabel = null;
			this.lblCurrentBottleVolumeValue.IsDataLabel = false;
			resources.ApplyResources(this.lblCurrentBottleVolumeValue, "lblCurrentBottleVolumeValue");
			this.lblCurrentBottleVolumeValue.Name = "lblCurrentBottleVolumeValue";
			this.lblCurrentBottleVolumeValue.Required = false;
			// 
			// lblmgs
			// 
			this.lblmgs.AssociatedLabel = null;
			this.lblmgs.IsDataLabel = false;
			resources.ApplyResources(this.lblmgs, "lblmgs");
			this.lblmgs.Name = "lblmgs";
			this.lblmgs.Required = false;
			// 
			// lblCurrentBottleStatus
			// 
			this.lblCurrentBottleStatus.AssociatedLabel = null;
			this.lblCurrentBottleStatus.IsDataLabel = false;
			resources.ApplyResources(this.lblCurrentBottleStatus, "lblCurrentBottleStatus");
			this.lblCurrentBottleStatus.Name = "lblCurrentBottleStatus";
			this.lblCurrentBottleStatus.Required = false;
			// 
			// lblLotNumber
			// 
			this.lblLotNumber.AssociatedLabel = null;
			this.lblLotNumber.IsDataLabel = false;
			resources.ApplyResources(this.lblLotNumber, "lblLotNumber");
			this.lblLotNumber.Name = "lblLotNumber";
			this.lblLotNumber.Required = false;
			// 
			// lblBottleNumber
			// 
			this.lblBottleNumber.AssociatedLabel = null;
			this.lblBottleNumber.IsDataLabel = false;
			resources.ApplyResources(this.lblBottleNumber, "lblBottleNumber");
			this.lblBottleNumber.Name = "lblBottleNumber";
			this.lblBottleNumber.Required = false;
			// 
			// lblBottleNumberValue
			// 
			this.lblBottleNumberValue.AssociatedLabel = null;
			this.lblBottleNumberValue.IsDataLabel = false;
			resources.ApplyResources(this.lblBottleNumberValue, "lblBottleNumberValue");
			this.lblBottleNumberValue.Name = "lblBottleNumberValue";
			this.lblBottleNumberValue.Required = false;
			// 
			// lblLotNumberValue
			// 
			this.lblLotNumberValue.AssociatedLabel = null;
			this.lblLotNumberValue.IsDataLabel = false;
			resources.ApplyResources(this.lblLotNumberValue, "lblLotNumberValue");
			this.lblLotNumberValue.Name = "lblLotNumberValue";
			this.lblLotNumberValue.Required = false;
			// 
			// pnlGrid
			// 
			this.pnlGrid.AssociatedLabel = null;
			this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
			this.pnlGrid.CanGrowHorizontally = false;
			this.pnlGrid.CanGrowVertically = false;
			this.pnlGrid.Controls.Add(this.grdDetails);
			resources.ApplyResources(this.pnlGrid, "pnlGrid");
			this.pnlGrid.FixedHeight = 0;
			this.pnlGrid.FixedWidth = 0;
			this.pnlGrid.HeightFactor = 1;
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Required = false;
			this.pnlGrid.WidthFactor = 1;
			// 
			// grdDetails
			// 
			this.grdDetails.AllowCellNavigation = false;
			this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
			resources.ApplyResources(this.grdDetails, "grdDetails");
			this.grdDetails.FixedColumnSplitter.Visible = false;
			this.grdDetails.FixedHeaderRows.Add(this.groupByRow1);
			this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
			this.grdDetails.Name = "grdDetails";
			this.grdDetails.ReadOnly = true;
			this.grdDetails.RowSelectorPane.Visible = false;
			this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
			this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdDetails.UIStyle = Xceed.UI.UIStyle.VS2008;
			this.grdDetails.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grdDetails_KeyUp);
			this.grdDetails.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdDetails_MouseClick);
			this.grdDetails.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdDetails_MouseDoubleClick);
			// 
			// InventoryOpenCloseBottle
			// 
			this.Name = "InventoryOpenCloseBottle";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InventoryOpenCloseBottle_KeyPress);
			this.pnlMain.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.pnlBottom.ResumeLayout(false);
			this.pnlBottom.PerformLayout();
			this.pnlGridBottom.ResumeLayout(false);
			this.grpSelect.ResumeLayout(false);
			this.grpSelect.PerformLayout();
			this.pnlDetails.ResumeLayout(false);
			this.pnlDetails1.ResumeLayout(false);
			this.grpBulkBottleInformation.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Opens or closes the bottle at the currency manager position, depending on its status. An
		/// open needs no bottle of the same drug, dose and unit type already shown as open on this
		/// machine. A close needs one confirmation, or two if another workstation opened the
		/// bottle. A successful change reloads the grid, rebuilds the main form's open bottle
		/// collection and empties the detail labels.
		/// </summary>
		private void OpenCloseBottle()
        {
			string methodName = "OpenCloseBottle";

			try
            {
                // A selected row is required. Without one, the user is told to pick a bottle and
                // nothing else happens.
                if (this.grdDetails.SelectedRows.Count > 0)
				{
					// Reached only when a row is selected. An empty grid here gives the message
					// about adding bottles to bulk inventory.
					if (this.grdDetails.DataRows.Count > 0)
					{
						// The row is read by the currency manager position in the unsorted table.
						// This points at the selected bottle only while the grid order matches the
						// table order.
						int intBottleStatusId = int.Parse(this.dsInventoryBottle.Tables[0].Rows[this.cm.Position]["bottle_status_id"].ToString());
						// The bulk bottle id is parsed as an int here. The open and close calls
						// further down read the same id again from currentRowView instead.
						int intBulkBottleId = int.Parse(this.dsInventoryBottle.Tables[0].Rows[this.cm.Position]["bulk_bottle_id"].ToString());
			
						ArrayList commandParameters= new ArrayList();

						// Status 1, 4 and 10 all count as openable, matching the Open Bottle label
						// that SetButtonState gives them. Any other status except 2 falls through
						// and does nothing.
						if (intBottleStatusId == 1 || intBottleStatusId == 4 || intBottleStatusId == 10)
						{
							// The view filters the loaded table and leaves the grid's own binding
							// untouched.
							DataView dv = new DataView(this.dsInventoryBottle.Tables[0]);
							// The duplicate check runs against the rows this screen has loaded,
							// not against the server, so a matching open bottle is found only when
							// the current filter returned it. A bottle open on this workstation
							// under another filter is not caught here.
							string filter = "drug_type_id = " + this.currentRowView["drug_type_id"].ToString() + 
								" AND dose_type_id = " + this.currentRowView["dose_type_id"].ToString() +
								" AND inv_unit_type_id = " + this.currentRowView["inv_unit_type_id"].ToString() +
								" AND workstation_id = '" + ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName + "'" +
								" AND bottle_status_id = 2";

							// Example: if the current row has drug type 5, dose type 3 and unit
							// type 12, and the machine is WS1, the filter is drug_type_id = 5 AND
							// dose_type_id = 3 AND inv_unit_type_id = 12 AND workstation_id =
							// 'WS1' AND bottle_status_id = 2. Any match blocks the open.
							dv.RowFilter = filter;

								//IF A BOTTLE OF THE SAME TYPE ALREADY EXISTS ON THE WORKSTATION,
								if (dv.Count > 0)
								{
									// Drug and dose type come from the detail labels, not the
									// matched row. The filter makes them equal to the matched
									// row's types, as long as the labels are bound to the current
									// row.
									MessageBox.Show("This workstation already has a bottle opened for the Selected Inventory Type, Drug Type and Dose Type." +
										"\n\nOpen Bottle Information\n-----------------------------" +
										"\nBulk Barcode #: " + dv[0]["bulk_bottle_id"].ToString() +
										"\nInventory Type: " + dv[0]["unit_type_desc"].ToString() + 
										"\nDrug Type: " + this.lblDrugTypeValue.Text +
										"\nDose Type: " + this.lblDoseTypeValue.Text +
										"\n\nPlease close this bottle before attempting to open a new bottle.",
										"Inventory Type Already Opened on this workstation.");
									// The cursor has not changed yet, but the finally block still
									// sets it to the default.
									return;
								}

                            // The wait cursor is set only after the duplicate check, so an early
                            // return leaves the cursor unchanged. The finally block restores the
                            // default cursor on every path.
                            this.Cursor = Cursors.WaitCursor;
                            // The site sent with the open call comes from the site filter combo,
                            // not from the bottle row. The procedure gets site, bottle id, user id
                            // and machine name, then an empty string and two zeros. The seventh
                            // returned value is read as the result, and a negative value counts as
                            // failure.
                            int siteID = Convert.ToInt32(this.cboSiteFilter.SelectedValue);
                            //Send request with info to Server to open bottle.
                            if (Convert.ToInt32(((System.Threading.Tasks.Task.Run(() => { return RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_open_bottle_p",
                            siteID, Convert.ToInt32(this.currentRowView["bulk_bottle_id"].ToString()), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName, "", 0, 0); })).Result)[6].Value) < 0)
							{
								// On failure nothing is reloaded, so the grid and the labels still
								// show the status from before the attempt.
								MessageBox.Show("Bottle Open Failed. Please close and open this form and try again.");
							}
							else
							{
								int intCurrentIndex = this.cm.Position;
								// The bottles are reloaded before the shared open bottle
								// collection is rebuilt, so the grid already shows the new status
								// when other screens refresh.
								RetrieveBottles();
								((System.Collections.Generic.List<Tortara.Framework.WebAPI.Inventory.Shared.BulkBottleInfo>)MainSDIForm.openBottleCollection).Clear();
								// The empty argument is passed as it stands. The collection is
								// cleared first so that it holds only what this load returns.
								MainSDIForm.LoadOpenBottleCollection("");
								// The detail labels are emptied because the reload leaves no row
								// selected, and they would otherwise show the bottle that was just
								// changed.
								this.lblLotNumberValue.Text ="";
								this.lblBottleNumberValue.Text = "";
								this.lblCurrentBottleVolumeValue.Text = "";
								this.lblWorkstationIDValue.Text = "";
								this.lblCurrentBottleStatusValue.Text ="";
								this.lblDrugTypeValue.Text ="";
								this.lblDoseTypeValue.Text ="";
							}
						}
						else if (intBottleStatusId == 2) //Open
						{
							// Starting at No means only an explicit Yes on the final dialog leads
							// to the close call.
							DialogResult result = DialogResult.No;
							// Workstation names are compared without regard to case, so a machine
							// name that differs only in case counts as this workstation.
							if (this.currentRowView["workstation_id"].ToString().ToUpper() == ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName.ToUpper())
							{
								// The workstation name is compared without case, so a bottle
								// opened on this machine needs a single confirmation.
								result = MessageBox.Show("Are you sure you want to close this Bottle?", "Close Bottle?",MessageBoxButtons.YesNo);
							}
							else
							{
								// Closing a bottle opened on another workstation needs two
								// confirmations, and saying No to the first one leaves the method
								// at once.
								if (MessageBox.Show("This bottle is currently opened on workstation '" + this.currentRowView["workstation_id"].ToString() + "'. Closing this bottle could cause problems if the other workstation is still using the bottle.\nYou should verify that this bottle is not still in use. Is this what you want to do?", "Close Bottle?", MessageBoxButtons.YesNo) == DialogResult.Yes)
								{
									// After the warning about another workstation is accepted, the
									// usual confirmation still follows. Saying No there skips the
									// close without any message.
									result = MessageBox.Show("Are you sure you want to close this Bottle?", "Close Bottle?", MessageBoxButtons.YesNo);
								}
								else
								{
									return;
								}
							}
												
							// Any answer other than Yes leaves the bottle open and the screen
							// unchanged.
							if (result == DialogResult.Yes)
							{
								// The close call mirrors the open call. It sends the same argument
								// order to the close procedure and reads the result at the same
								// index.
								this.Cursor = Cursors.WaitCursor;
                                int site = Convert.ToInt32(this.cboSiteFilter.SelectedValue);
                                //Send request with info to Server to close bottle.
                                if (Convert.ToInt32(((System.Threading.Tasks.Task.Run(() => { return RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_close_bottle_p",
                                site, Convert.ToInt32(this.currentRowView["bulk_bottle_id"].ToString()), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName, "", 0, 0); })).Result)[6].Value) < 0)
                                {
									// As with the open, nothing is reloaded after a failed close.
									MessageBox.Show("Bottle Close Failed. Please close and open this form and try again.");
								}
								else
								{
									int intCurrentIndex = this.cm.Position;
									((System.Collections.Generic.List<Tortara.Framework.WebAPI.Inventory.Shared.BulkBottleInfo>)MainSDIForm.openBottleCollection).Clear();
									// On this path the shared collection is rebuilt before the
									// grid reloads, which is the reverse of the open path. Both
									// steps finish before the labels are emptied.
									MainSDIForm.LoadOpenBottleCollection("");
									RetrieveBottles();
									this.lblLotNumberValue.Text ="";
									this.lblBottleNumberValue.Text = "";
									this.lblCurrentBottleVolumeValue.Text = "";
									this.lblWorkstationIDValue.Text = "";
									this.lblCurrentBottleStatusValue.Text ="";
									this.lblDrugTypeValue.Text ="";
									this.lblDoseTypeValue.Text ="";

								}
							}

						}
					}
					else
					{
						// This message refers to opening even when the status would have meant a
						// close.
						System.Windows.Forms.MessageBox.Show("You must add bottles to bulk inventory before you can open a bottle", "No Bulk Bottles in Inventory");
					}
				}
				else
				{
					// Reached by the button when no row is selected. The double-click handler
					// checks for a selection itself and never gets here.
					System.Windows.Forms.MessageBox.Show("You must select a bottle to open from the list of available bottles. ", "No Bottles Selected");
				}
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				throw doExc;
			}
			catch (SqlException doExc)
			{
				throw new TortaraException("", CLASS_NAME, methodName, doExc);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
			finally
            {
                // Every exit restores the default cursor, including the early returns and any
                // exception.
                this.Cursor = Cursors.Default;
            }
		}
		/// <summary>
		/// Runs the open or close, then tells the main form that inventory changed. An error from
		/// either step is shown to the user rather than rethrown.
		/// </summary>
		private void btnOpenClose_Click(object sender, System.EventArgs e)
		{
			string methodName = "btnOpenClose_Click";
		
			try
			{
				// When OpenCloseBottle throws, the error is shown and OnInventoryChanged is
				// skipped.
				OpenCloseBottle();
				// Other screens are told about the change even when the open or close was
				// cancelled or refused.
				MainSDIForm.OnInventoryChanged();
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(doExc);
			}
			catch (SqlException doExc)
			{
				Error.Show(new TortaraException("", CLASS_NAME,methodName, doExc));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
			}
		}

		/// <summary>
		/// A click with rows and a selection binds the detail labels to the table at the current
		/// position and updates the button. The labels then follow the currency manager until the
		/// next rebind.
		/// </summary>
		private void grdDetails_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string methodName = "grdDetails_MouseClick";

			try
			{
				#region If there are no records just return
				// An empty grid leaves the labels and the button as they were.
				if (this.grdDetails.DataRows.Count <= 0)
				{
					return;
				}
				#endregion

				if (this.grdDetails.SelectedRows.Count > 0)
				{
					if (this.cm != null && this.cm.Position >= 0)
					{
						// currentRowView is refreshed here because a click may select a row
						// without moving the currency manager.
						this.currentRowView = (DataRowView)cm.Current;

						#region Display Text Values
						
						// Each label is bound to the table, so it follows the currency manager
						// from then on. Clearing the binding first prevents an exception from
						// adding the same Text binding twice.
						this.lblLotNumberValue.DataBindings.Clear();	
						this.lblLotNumberValue.DataBindings.Add("Text", this.dsInventoryBottle.Tables[0], "lot_number");

						this.lblBottleNumberValue.DataBindings.Clear();	
						this.lblBottleNumberValue.DataBindings.Add("Text", this.dsInventoryBottle.Tables[0], "bottle_number");

						this.lblCurrentBottleVolumeValue.DataBindings.Clear();	
						this.lblCurrentBottleVolumeValue.DataBindings.Add("Text", this.dsInventoryBottle.Tables[0], "current_amt");

						this.lblCurrentBottleStatusValue.DataBindings.Clear();	
						this.lblCurrentBottleStatusValue.DataBindings.Add("Text", this.dsInventoryBottle.Tables[0], "status_desc");

						this.lblWorkstationIDValue.DataBindings.Clear();	
						this.lblWorkstationIDValue.DataBindings.Add("Text", this.dsInventoryBottle.Tables[0], "workstation_id");

						this.lblDrugTypeValue.DataBindings.Clear();	
						this.lblDrugTypeValue.DataBindings.Add("Text", this.dsInventoryBottle.Tables[0], "drug_type_desc");

						this.lblDoseTypeValue.DataBindings.Clear();	
						this.lblDoseTypeValue.DataBindings.Add("Text", this.dsInventoryBottle.Tables[0], "dose_type_desc");


						#endregion

						// The button caption now matches the status of the clicked row.
						SetButtonState();
					}

				}
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(doExc);
			}
			catch (SqlException doExc)
			{
				Error.Show(new TortaraException("", CLASS_NAME,methodName, doExc));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
			}
		}

		/// <summary>
		/// Does the same as the mouse click handler for keyboard navigation. It first makes sure a
		/// row is selected, then rebinds the labels and refreshes the button.
		/// </summary>
		private void grdDetails_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			string methodName = "grdDetails_KeyUp";

			try
			{
				#region If there are no records just return
				if (this.grdDetails.DataRows.Count <= 0)
				{
					return;
				}
				#endregion

				if (this.grdDetails.CurrentRow != null && this.cm != null && this.cm.Position >= 0)
				{
					// Moving with the keyboard can leave no row selected, so the row at the
					// current position is selected again.
					if (this.grdDetails.SelectedRows.Count == 0)
					{
						// cm.Position is already checked to be at least 0, but it also has to be
						// below DataRows.Count for this index to work.
						this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[cm.Position]);
					}

					if (this.grdDetails.SelectedRows.Count > 0)
					{
						this.currentRowView = (DataRowView)cm.Current;
						
						#region Display Text Values
						
						this.lblLotNumberValue.DataBindings.Clear();	
						this.lblLotNumberValue.DataBindings.Add("Text", this.dsInventoryBottle.Tables[0], "lot_number");

						this.lblBottleNumberValue.DataBindings.Clear();	
						this.lblBottleNumberValue.DataBindings.Add("Text", this.dsInventoryBottle.Tables[0], "bottle_number");

						this.lblCurrentBottleVolumeValue.DataBindings.Clear();	
						this.lblCurrentBottleVolumeValue.DataBindings.Add("Text", this.dsInventoryBottle.Tables[0], "current_amt");

						this.lblCurrentBottleStatusValue.DataBindings.Clear();	
						this.lblCurrentBottleStatusValue.DataBindings.Add("Text", this.dsInventoryBottle.Tables[0], "status_desc");

						this.lblWorkstationIDValue.DataBindings.Clear();	
						this.lblWorkstationIDValue.DataBindings.Add("Text", this.dsInventoryBottle.Tables[0], "workstation_id");

						this.lblDrugTypeValue.DataBindings.Clear();	
						this.lblDrugTypeValue.DataBindings.Add("Text", this.dsInventoryBottle.Tables[0], "drug_type_desc");

						this.lblDoseTypeValue.DataBindings.Clear();	
						this.lblDoseTypeValue.DataBindings.Add("Text", this.dsInventoryBottle.Tables[0], "dose_type_desc");


						#endregion

						SetButtonState();
					}

				}
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(doExc);
			}
			catch (SqlException doExc)
			{
				Error.Show(new TortaraException("", CLASS_NAME,methodName, doExc));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
			}
		}

		/// <summary>
		/// Checking one radio button unchecks another, and both raise CheckedChanged. A single
		/// switch therefore runs the retrieve twice, once before and once after both flags have
		/// settled.
		/// </summary>
		private void radAllBottlesfordrugdoseType_CheckedChanged(object sender, System.EventArgs e)
		{
			string methodName = "radAllBottlesfordrugdoseType_CheckedChanged";

			try
			{
				RetrieveBottles();
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(doExc);
			}
			catch (SqlException doExc)
			{
				Error.Show(new TortaraException("", CLASS_NAME,methodName, doExc));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
			}
		}

		/// <summary>
		/// Reloads with the workstation flag set, so the server returns the bottles it links to
		/// this machine name.
		/// </summary>
		private void radCurrentOpenBottlesforthisWorkstation_CheckedChanged(object sender, System.EventArgs e)
		{
			string methodName = "radCurrentOpenBottlesforthisWorkstation_CheckedChanged";

			try
			{
				RetrieveBottles();
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(doExc);
			}
			catch (SqlException doExc)
			{
				Error.Show(new TortaraException("", CLASS_NAME,methodName, doExc));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
			}
		}

		/// <summary>
		/// Reloads with the all-open flag set, which widens the result to open bottles beyond this
		/// workstation.
		/// </summary>
		private void radAllOpenBottles_CheckedChanged(object sender, System.EventArgs e)
		{
			string methodName = "radAllOpenBottles_CheckedChanged";

			try
			{
				RetrieveBottles();
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(doExc);
			}
			catch (SqlException doExc)
			{
				Error.Show(new TortaraException("", CLASS_NAME,methodName, doExc));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
			}
		}

        /// <summary>
        /// Only runs when rows exist and one is selected. It then calls the same method and
        /// notification as the open/close button.
        /// </summary>
        private void grdDetails_MouseDoubleClick(object sender, MouseEventArgs e)
        {
			string methodName = "grdDetails_MouseDoubleClick";

			try
			{
				// A double click runs the same open or close as the button, including its
				// confirmations.
				if (this.grdDetails.DataRows.Count > 0 && this.grdDetails.SelectedRows.Count > 0)
				{
					// When OpenCloseBottle throws, the change notification below is skipped.
					OpenCloseBottle();
					MainSDIForm.OnInventoryChanged();
				}
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(doExc);
			}
			catch (SqlException doExc)
			{
				Error.Show(new TortaraException("", CLASS_NAME,methodName, doExc));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
			}
		}

		#region Scanner Stuff

		/// <summary>
		/// Scan buffer shared by the KeyPress handler and BarcodeKeyPress. A start character from
		/// either one clears it.
		/// </summary>
		private string msScannedValue;
		/// <summary>
		/// True between a start character and an end character. While it is set, every other key is
		/// added to the buffer.
		/// </summary>
		private bool mbScannerOperation;

		/// <summary>
		/// Collects a scan from form KeyPress events. The start character resets the buffer, each
		/// following character is added, and the end character strips leading zeros and selects the
		/// matching grid row. If no row matches, the user is told, and a numeric id opens the
		/// bottle info form.
		/// </summary>
		private void InventoryOpenCloseBottle_KeyPress(object sender, KeyPressEventArgs e)
		{
			string methodName = "InventoryOpenCloseBottle_KeyPress";

			try
			{
				// A scan arrives as keystrokes framed by a start and an end of transmission
				// character. Keys in between build up the bottle id.
				int asciiValue = Tortara.Framework.Common.CommonMethods.GetAsciiValue(e.KeyChar.ToString());

				// Example: the keys start, 0, 0, 4, 2, end leave the buffer as 0042 before the end
				// character. Trimming turns it into 42, and that is searched for in the bulk
				// barcode column.
				if (asciiValue == (int)Tortara.Framework.Common.CommonMethods.AsciiReturnValues.StartOfTransmission)
				{
					this.msScannedValue = "";
					this.mbScannerOperation = true;
					asciiValue = 0;
					// Handled stops the framing character from reaching the focused control.
					e.Handled = true; 
				}
				else if (asciiValue == (int)Tortara.Framework.Common.CommonMethods.AsciiReturnValues.EndOfTransmission)
				{
					asciiValue = 0;
					e.Handled = true;
					// Leaving scan mode before the lookup means the keys of any message box that
					// follows are not added to the buffer.
					this.mbScannerOperation = false;
					// Leading zeros are stripped to match the id stored in the grid. A scan made
					// up only of zeros becomes an empty string.
					this.msScannedValue = this.msScannedValue.TrimStart(new char[1] {'0'});

					// SelectSingleGridRow looks for the id in the bulk barcode column and moves
					// the currency manager to that row.
					Grid.SelectSingleGridRow(this.grdDetails, (int)gridColumns.colBulkBottleId,this.msScannedValue, cm);

					//If the row was not found, display a message to that effect.
					if (this.grdDetails.SelectedRows.Count == 0)
					{
						// A non-numeric buffer, including the empty string left by an all-zero
						// scan, goes to the check-and-rescan message.
						if (Tortara.Framework.Common.CommonMethods.IsNumeric(this.msScannedValue) == true)
						{
							MessageBox.Show("Bottle is not available for selection.  Press ok to display scanned bottle information");
							// The info form is given the server, the scanned id as an int and the
							// value 1.
							InventoryBottleInfo fm = new InventoryBottleInfo();
							// A numeric id that is not among the listed bottles opens a separate
							// info form for it instead.
							fm.Display(this.MainSDIForm.Server, Convert.ToInt32(this.msScannedValue), 1);
						}
						else
						{
							MessageBox.Show("Cannot retrieve bottle information.  Check the bottle and scan again.");
						}
					}
				}
				else if (mbScannerOperation == true)
				{
					// This adds characters to the scan only between the start and end characters.
					// Keys typed at other times pass through untouched.
					this.msScannedValue = this.msScannedValue + Convert.ToChar(asciiValue).ToString();
					asciiValue = 0;
					// Marking the key handled keeps scanned characters from being typed into a
					// focused control.
					e.Handled = true;
				}
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(doExc);
			}
			catch (SqlException doExc)
			{
				Error.Show(new TortaraException("", CLASS_NAME,methodName, doExc));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
			}
		}

		/// <summary>
		/// The standard Win32 message id for a key press going down.
		/// </summary>
		const int	WM_KEYDOWN		= 0x0100;

		/// <summary>
		/// Child controls call this on their parent for each keyboard message they receive. That
		/// lets the form watch for scan keys even while the grid or a combo has focus.
		/// </summary>
		protected override bool ProcessKeyPreview(ref Message msg)
		{
			string methodName = "ProcessKeyPreview";

			try
            {
                // Key down messages are checked here as well, so a scan is caught even while a
                // child control has focus.
                if (msg.Msg == WM_KEYDOWN)
                {
                    // For a key-down message, WParam holds the virtual key code. BarcodeKeyPress
                    // converts it before checking it against the framing characters.
                    this.BarcodeKeyPress((int)msg.WParam);
                }
                // The message is always passed on to the base class, so normal key handling still
                // runs during a scan.
                return base.ProcessKeyPreview(ref msg);
            }
            catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(doExc);
			}
			catch (SqlException doExc)
			{
				Error.Show(new TortaraException("", CLASS_NAME,methodName, doExc));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
			}
			// Reached only after an exception. The message is then reported as not handled, and
			// the base preview is skipped for it.
			return false;
		}

		/// <summary>
		/// Builds a scan from raw key-down codes, using the same buffer and flag as the KeyPress
		/// handler. On the end character it selects the matching row. If no row matches, it gives
		/// the same messages as KeyPress. If one does, it calls SelectBottle. It has no event args,
		/// so it cannot mark keys handled.
		/// </summary>
		private void BarcodeKeyPress(int p)
		{
			string methodName = "BarcodeKeyPress";

			try
			{
				// The virtual key is turned into a character code before it is checked against the
				// framing characters.
				int asciiValue = Tortara.Framework.Common.CommonMethods.GetASCIIValueFromVirtualKey(p, 0);

				// A start character resets the buffer even in the middle of a scan, so an
				// interrupted scan is thrown away.
				if (asciiValue == (int)Tortara.Framework.Common.CommonMethods.AsciiReturnValues.StartOfTransmission)
				{
					this.msScannedValue = "";
					this.mbScannerOperation = true;
					asciiValue = 0;

				}
				else if (asciiValue == (int)Tortara.Framework.Common.CommonMethods.AsciiReturnValues.EndOfTransmission)
				{
					asciiValue = 0;
					this.mbScannerOperation = false;
					// Example: a buffer of 000 trims to the empty string. That string is not
					// numeric, so it is searched as it is and, if no row matches, leads to the
					// rescan message.
					this.msScannedValue = this.msScannedValue.TrimStart(new char[1] {'0'});
					// A numeric scan is passed through an int round trip so that it matches the
					// grid text exactly. A value too large for an int would throw here.
					Grid.SelectSingleGridRow(this.grdDetails, (int)gridColumns.colBulkBottleId, Tortara.Framework.Common.CommonMethods.IsNumeric(this.msScannedValue) ? Convert.ToInt32(this.msScannedValue).ToString() : this.msScannedValue, cm);

					//If the row was not found, display a message to that effect.
					if (this.grdDetails.SelectedRows.Count == 0)
					{
						// The numeric check is made on the trimmed buffer, the same value that is
						// converted for the info form below.
						if (Tortara.Framework.Common.CommonMethods.IsNumeric(this.msScannedValue) == true)
						{
							MessageBox.Show("Bottle is not available for selection.  Press ok to display scanned bottle information");
							InventoryBottleInfo fm = new InventoryBottleInfo();
							// The value passed to Display matches the KeyPress path, so both scan
							// routes open the info form the same way.
							fm.Display(this.MainSDIForm.Server, Convert.ToInt32(this.msScannedValue), 1);
						}
						else
						{
							MessageBox.Show("Cannot retrieve bottle information.  Check the bottle and scan again.");
						}
					}
					else
					{
						// This runs only when the scan matched a row in the grid.
						this.SelectBottle();
					}
				}
				else if (mbScannerOperation == true)
				{
					// Each converted character is added as it arrives. The order of key-down
					// messages decides the final id.
					this.msScannedValue = this.msScannedValue + Convert.ToChar(asciiValue).ToString();
					asciiValue = 0;
				}
			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				throw doExc;
			}
			catch (SqlException doExc)
			{
				throw new TortaraException("", CLASS_NAME,methodName, doExc);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		private void SelectBottle()
		{
			string methodName = "SelectBottle";

			try
			{

			}
			catch (TortaraException doExc)
			{
				doExc.CallStack.Push(CLASS_NAME, methodName);
				throw doExc;
			}
			catch (SqlException doExc)
			{
				throw new TortaraException("", CLASS_NAME,methodName, doExc);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		#endregion

		#endregion
		
	}
}

/*
 * Lets a user swap the open bulk bottle for a chosen bulk type, drug type, dose type and site for
 * another bottle picked from a grid, and records the measured volume of the old bottle. Display
 * fills the site and code-table combos, builds the column layout and then calls RetrieveBottles.
 * RetrieveBottles finds the open bottle and loads candidate bottles into the grid through
 * BindControls, which also creates the CurrencyManager cm whose position marks the chosen row. Any
 * change in the four combos calls RetrieveBottles again. btnSwitch_Click runs ValidateDetails,
 * ValidateByUser and a variance check, then SwitchBottles runs inv_switch_bottles_p with the open
 * bottle as source and the row at cm.Position as destination. Event handlers show errors, while
 * the other wrapped methods push their name onto the TortaraException call stack and rethrow.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Enumerators = Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Bulk;
using Tortara.Framework.WebAPI.Core.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Xceed.Grid;
using Xceed.UI;
using Xceed.UI.Utility;


namespace Solsalio.Client
{
	/// <summary>
	/// Members used here but not declared here, such as pnlMain, MainSDIForm, IsInventoryAware and
	/// NeedsInventoryRefresh, come from MethCenteredSDIChildDoc; Display and RefreshScreen override
	/// its methods.
	/// </summary>
	public class InventorySwitchBulkBottle : MethCenteredSDIChildDoc , ISolsalioForm
	{
        #region Attributes
        private NPanel pnlBottom;
		private NButton btnClose;
		private NPanel pnlTop;
		private NStandardCombo cboDoseType;
		private NLabel lblTopDoseType;
		private NStandardCombo cboDrugType;
		private NLabel lblTopDrugType;
		private NStandardCombo cboBulkType;
		private NLabel lblBulkType;
		private NPanel pnlTopDetails;
		private NPanel pnlComments;
		private NPanel pnlGrid;
		private NGrid grdDetails;
		private GroupByRow groupByRow1;
		private ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private NButton btnSwitch;
		/// <summary>
		/// Its title shows either the open-bottle heading or the no-open-bottle message, and
		/// RetrieveBottles colours it blue or Firebrick to match.
		/// </summary>
		private NGroupBox grpCurrentOpenBottle;
		private NLabel lblLotNumber;
		private NLabel lblBottleNumber;
		private NLabel lblLotNumberValue;
		private NLabel lblBottleNumberValue;
		private NLabel lblCurrentVolume;
		private NLabel lblmgs;
		private NLabel lblActualBottleVolume;
        /// <summary>
        /// Positions of the columns in the table returned by inv_bulk_bottle_inventory_retrieve_p.
        /// Each value indexes columnInfo and grdDetails.Columns, and SwitchBottles uses one to read
        /// the destination bottle id, so reordering members changes which data each index points
        /// at.
        /// </summary>
        private enum gridColumns
        {
            colSiteId,
            /// <summary>
            /// Position 1 is shown as Bulk Barcode, and SwitchBottles reads it as the destination
            /// bottle id.
            /// </summary>
            colBulkBottleId,
            colLotNumber,
            colBottleNumber,
            colStartingAmount,
            colCurrentAmount,
            colBottleStatusId,
            colStatusDescription,
            colInvUnitTypeId,
            colInvUnitTypeDescription,
            colDrugTypeId,
            colDrugTypeDesc,
            colDoseTypeId,
            colDoseTypeDesc,
            colEnteredBy,
            colEnteredByDisplayId,
            colEntryDate,
            colOpenedBy,
            colOpenedByDisplayId,
            colOpenedDate,
            colWorkstationId,
            colCloseBy,
            colClosedByDisplayId,
            colClosedDate,
            colChangeCounter
        }

		/// <summary>
		/// Layout for each grid column, indexed by gridColumns position. InitGrid fills it,
		/// BindControls applies it and Grid.ResizeGridColumns receives it.
		/// </summary>
		private ColumnInfo[] columnInfo;
		/// <summary>
		/// InitGrid sets this to 29, four more than the 25 members of gridColumns, and it sizes
		/// columnInfo.
		/// </summary>
		private int gridColumnsCount;
		/// <summary>
		/// While true, RetrieveBottles returns at once, so the change events fired while the combos
		/// are being filled do not query the server.
		/// </summary>
		private bool bLoading;
        /// <summary>
        /// Replaced on each retrieve that finds an open bottle. Its first table backs the grid, and
        /// its DefaultView carries the site and status row filter.
        /// </summary>
        private System.Data.DataSet dsInventoryBottle = new System.Data.DataSet();
        protected System.Data.DataRow currentRow;
        /// <summary>
        /// Set from cm.Current by BindControls and cm_PositionChanged.
        /// </summary>
        protected System.Data.DataRowView currentRowView;
        /// <summary>
        /// Null until the first BindControls call, which runs only when an open bottle was found.
        /// btnSwitch_Click uses that null to refuse a switch.
        /// </summary>
        protected System.Windows.Forms.CurrencyManager cm;
        /// <summary>
        /// Taken from App in Display. LoadListsAndCombos binds the bulk, drug and dose type combos
        /// through it.
        /// </summary>
        private CodeTable ctCodeTables;
        private NLabel lblmgs1;
        private NLabel lblCurrentBottleVolume;
        private NLabel lblActualBottleVolumeMeasure;
        private NLabel lblCurrentBottleVolumeMeasured;
        /// <summary>
        /// Configured as a required, non-negative decimal box with two decimal places and a range
        /// of 0 to 99999.99. Its text is parsed as the measured volume of the open bottle.
        /// </summary>
        private NNumericTextBox txtBottleVolumeMeasured;
        /// <summary>
        /// Bottles for this machine, cut down by filterBottlesBySite to the site in cboSiteFilter.
        /// </summary>
        private BulkBottleInfoCollection bcCollection;
        /// <summary>
        /// Shown or hidden only by ValidateDetails, according to whether a required field is empty.
        /// </summary>
        private NLabel lblRequired;
        private NNicePanel pnlDetails1;
        private NGroupBox grpComment;
        /// <summary>
        /// Trimmed and sent as the comment argument of inv_switch_bottles_p.
        /// </summary>
        private NSimpleTextBox txtComment;
        private System.ComponentModel.IContainer components;
        private NButton btnLaunchPumpSetup;
        /// <summary>
        /// The open bottle for the current selection, or null when there is none. SwitchBottles
        /// uses its Id as the source bottle.
        /// </summary>
        private BulkBottleInfo bfOpenBottle;
        /// <summary>
        /// Wired to RetrieveBottles through SelectedIndexChanged, while the three type combos use
        /// SelectedValueChanged.
        /// </summary>
        private NStandardCombo cboSiteFilter;
        private NLabel nLabel1;
        /// <summary>
        /// Compared in btnSwitch_Click against the absolute difference between the computed and
        /// measured volumes.
        /// </summary>
        private int maxSwitchAmount;
        /// <summary>
        /// Passed with each method name into TortaraException, so the class appears on the recorded
        /// call stack.
        /// </summary>
        private string CLASS_NAME = "InventorySwitchBulkBottle";


        #endregion

        #region Constructor
        /// <summary>
        /// Only builds the controls. MainSDIForm, the code tables, the column layout and the data
        /// are set up later by Display, so the form is not usable until Display has run.
        /// </summary>
        public InventorySwitchBulkBottle() 
		{
			//
			// Required for Windows Form Designer support
			//
		
			// This call is required by the Windows Form Designer.
			//
            InitializeComponent();
		}

        /// <summary>
        /// Disposes the designer container, and with it the components it holds, before the base
        /// class disposes the form.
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

        #endregion

        #region Display

        /// <summary>
        /// The order matters. LoadListsAndCombos must come before RetrieveBottles, which reads the
        /// combo values. InitGrid must also come before it, because BindControls walks columnInfo
        /// and would fail on a null array. The preference is read last, before the form is shown.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string thisMethodName = "Display()";
            try
            {
                // The main panel stays hidden while the combos and grid are loading. The finally
                // block shows it again even if loading throws.
                this.pnlMain.Visible = false;

                // Set first because every later step reaches App through MainSDIForm.appObject.
                MainSDIForm = (MainForm)this.SdiParent;

                // LoadListsAndCombos binds through ctCodeTables, so it must be assigned before
                // that call.
                ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;

                LoadListsAndCombos();

                InitGrid();

                // bLoading has been cleared by now, so this call really queries the server, unlike
                // the change events raised while the combos were being filled.
                RetrieveBottles();

                IsInventoryAware = true;

                // Runs after RetrieveBottles, so its setting of btnSwitch is the one in force when
                // the form first appears.
                this.SetSwitchButtonSecurity();

                // This is read after RetrieveBottles has already run. It sets the difference that
                // btnSwitch_Click allows without asking for confirmation.
                maxSwitchAmount = ((App)MainSDIForm.appObject).Preferences.GetIntPreference((int)Enumerators.PreferenceNames.MAX_SWITCH_AMOUNT);

                this.Show();
            }
            catch (TortaraException ex)
            {
                // Adds this class and method to the exception's own call stack and rethrows, so
                // the path through the form is recorded for the caller.
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                // SQL errors and all other errors are wrapped in a new TortaraException that
                // carries the class and method names.
                throw new TortaraException("", CLASS_NAME, thisMethodName, sqlEx);
            }
            catch (Exception generalEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, generalEx);
            }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Switch stays visible in both cases and is enabled only for users with add permission on
        /// this form.
        /// </summary>
        private void SetSwitchButtonSecurity()
        {
            String thisMethodName = "SetSwitchButtonSecurity()";
            try
            {
                // Reads permission through App's SecurityAccessCollection for this form's entry in
                // Enumerators.Forms, so MainSDIForm must already be set.
                if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, ((int)Enumerators.Forms.InventorySwitchBulkBottle)))
                {
                    this.btnSwitch.Visible = true;
                    this.btnSwitch.Enabled = true;
                }
                else
                {
                    this.btnSwitch.Visible = true;
                    this.btnSwitch.Enabled = false;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, sqlEx);
            }
            catch (Exception generalEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, generalEx);
            }
        }

        #endregion

        #region Load Screen

        /// <summary>
        /// Fills the site filter from App's site list and binds the three type combos to their code
        /// tables. bLoading stays raised while this runs, so the change events wired to
        /// RetrieveBottles skip their query.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string thisMethodName = "LoadListsAndCombos";
            try
            {
                bLoading = true;

                Tortara.Framework.Common.Forms.CommonMethods.FillSiteCombo(cboSiteFilter, ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID, ((App)MainSDIForm.appObject).SiteList, ((App)MainSDIForm.appObject).SiteID);

                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboBulkType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctBulkInventoryUnitTypes);

                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboDrugType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugTypes);

                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboDoseType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDoseTypes);

                // Cleared only after all four combos are filled. From here on, each selection
                // change reloads the bottles.
                bLoading = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, sqlEx);
            }
            catch (Exception generalEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, generalEx);
            }
        }

        #endregion

        #region Init Grid
        /// <summary>
        /// Builds the layout that BindControls applies. Eight columns get a label, visibility and a
        /// display position from 1 to 8, and Opened By also gets a width percentage. It reads no
        /// data and must run before the first BindControls.
        /// </summary>
        private void InitGrid()
        {

            string thisMethodName = "InitGrid";
            try
            {
                //Specify the number of columns that
                //will be included in this Grid
                gridColumnsCount = 29;
                // The array has 29 slots but gridColumns names only 25 positions, so slots 25 to
                // 28 keep their defaults. BindControls still walks all 29, so the bound table must
                // have at least that many columns.
                columnInfo = new ColumnInfo[gridColumnsCount];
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

                // Only Opened By gets a width share. Grid.ResizeGridColumns receives the whole
                // columnInfo array after EndInit.
                columnInfo[(int)gridColumns.colOpenedByDisplayId].columnDisplayWidthPercent = 100;

                // Column 1 holds the bulk bottle id under the title Bulk Barcode. SwitchBottles
                // reads the same column as the destination.
                columnInfo[(int)gridColumns.colBulkBottleId].columnLabel = "Bulk Barcode";
                columnInfo[(int)gridColumns.colBulkBottleId].columnVisible = true;
                columnInfo[(int)gridColumns.colBulkBottleId].columnDisplayIndex = 8;



            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, sqlEx);
            }
            catch (Exception generalEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, generalEx);
            }
        }

        #endregion

        #region On Close
        /// <summary>
        /// Closes through the base Close overload with the form's Tag as text. If Tag is null,
        /// ToString throws and the error is shown instead of closing.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
		{
			string thisMethodName = "btnClose_Click";
			try
			{
				
				this.Close(this.Tag.ToString());
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, sqlEx));
			}
			catch (Exception generalEx)
			{
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, generalEx));
			}
		}

		#endregion 

		#region Retrieve
		/// <summary>
		/// Does nothing while bLoading is set. That flag is on while the combos are being filled,
		/// and each fill raises a change event that is wired to this method.
		/// </summary>
		private void RetrieveBottles()
		{
			string thisMethodName = "RetrieveBottles";
			try
			{
                if (!bLoading)
                {
                    // Convert.ToInt32 turns a null SelectedValue into 0. With no site selected,
                    // only bottles whose SiteId is 0 would pass the site filter below.
                    int bottleSite = Convert.ToInt32(this.cboSiteFilter.SelectedValue);
                    // Bottles come back for the whole machine and are then narrowed to the site
                    // picked in the filter. GetBulkBottleInfo picks out the open bottle for the
                    // chosen bulk, drug and dose type at that site.
                    bcCollection = Task.Run(() => BulkBottleInfoServiceWrapper.GetBulkBottleCollection(((App)MainSDIForm.appObject).MachineName)).Result;
                    // Replaces the machine-wide collection with a new one that holds only the
                    // chosen site, for example site 3 keeps only bottles whose SiteId is 3.
                    bcCollection = filterBottlesBySite(bcCollection, bottleSite);

                    bfOpenBottle = bcCollection.GetBulkBottleInfo(Convert.ToInt32(this.cboBulkType.SelectedValue), Convert.ToInt32(this.cboDrugType.SelectedValue),
                        Convert.ToInt32(this.cboDoseType.SelectedValue), bottleSite);

                    // With no open bottle, the grid and labels are cleared and Switch is disabled.
                    // cm is not cleared, so it may still refer to a table from an earlier
                    // selection.
                    if (bfOpenBottle == null)
                    {
                        grpCurrentOpenBottle.Text = "No Current Open Bottle for this Drug Type/Dose Type combination!";

                        if (grpCurrentOpenBottle.Text == "No Current Open Bottle for this Drug Type/Dose Type combination!")
                        {
                            // On each reload the detail labels are reset to black in both
                            // branches, so colours set earlier do not carry over.
                            grpCurrentOpenBottle.ForeColor = Color.Firebrick;
                            lblActualBottleVolume.ForeColor = Color.Black;
                            lblActualBottleVolumeMeasure.ForeColor = Color.Black;
                            lblBottleNumber.ForeColor = Color.Black;
                            lblBottleNumberValue.ForeColor = Color.Black;
                            lblCurrentBottleVolume.ForeColor = Color.Black;
                            lblCurrentBottleVolumeMeasured.ForeColor = Color.Black;
                            lblCurrentVolume.ForeColor = Color.Black;
                            lblLotNumber.ForeColor = Color.Black;
                            lblLotNumberValue.ForeColor = Color.Black;
                            lblmgs.ForeColor = Color.Black;
                            lblmgs1.ForeColor = Color.Black;
                        }


                        lblLotNumberValue.Text = "";
                        lblBottleNumberValue.Text = "";
                        lblCurrentVolume.Text = "";
                        // Both the data source and the rows are cleared, so no bottle from the
                        // previous selection is left to pick.
                        grdDetails.DataSource = null;
                        grdDetails.DataRows.Clear();
                        // Disabled here, and in this branch nothing enables it again.
                        btnSwitch.Enabled = false;

                    }
                    else
                    {
                        grpCurrentOpenBottle.Text = "Current Open Bottle Information:";

                        lblLotNumberValue.Text = bfOpenBottle.LotNumber;
                        lblBottleNumberValue.Text = bfOpenBottle.BottleNumber;
                        // This text is the computed volume. btnSwitch_Click and SwitchBottles
                        // parse it back, and both ToString and the parsers use the current
                        // culture.
                        lblCurrentVolume.Text = bfOpenBottle.CurrentAmount.ToString();


                        // Named parameters for the stored procedure, built from the three type
                        // combos and the site filter.
                        ArrayList arrayParameters = new ArrayList();
                        arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@drug_type_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, this.cboDrugType.SelectedValue));
                        arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@dose_type_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, this.cboDoseType.SelectedValue));
                        arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@unit_type_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, this.cboBulkType.SelectedValue));
                        // include_all_bottles is set to 0. The row filter below also narrows the
                        // rows again, to this site and bottle status 1 or 10.
                        arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@include_all_bottles", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, 0));
                        arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@site_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, Convert.ToInt32(this.cboSiteFilter.SelectedValue)));

                        // Only Tables[0] of the returned DataSet is used, by the row filter,
                        // BindControls and cm.
                        dsInventoryBottle = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inv_bulk_bottle_inventory_retrieve_p", false, arrayParameters)).Result;

                        // For site 3 the filter reads "site_id =3 and ( bottle_status_id = 1 or
                        // bottle_status_id = 10)". A bound DataTable is listed through its
                        // DefaultView, so the grid and cm see only these rows, and cm.Position
                        // counts filtered rows.
                        dsInventoryBottle.Tables[0].DefaultView.RowFilter = string.Format("site_id ={0} and ( bottle_status_id = 1 or bottle_status_id = 10)", bottleSite);
                        // Runs after the filter is set, so the grid and cm are built over the
                        // filtered view.
                        BindControls();

                        grpCurrentOpenBottle.ForeColor =  Color.Blue;
                        lblActualBottleVolume.ForeColor = Color.Black;
                        lblActualBottleVolumeMeasure.ForeColor = Color.Black;
                        lblBottleNumber.ForeColor = Color.Black;
                        lblBottleNumberValue.ForeColor = Color.Black;
                        lblCurrentBottleVolume.ForeColor = Color.Black;
                        lblCurrentBottleVolumeMeasured.ForeColor = Color.Black;
                        lblCurrentVolume.ForeColor = Color.Black;
                        lblLotNumber.ForeColor = Color.Black;
                        lblLotNumberValue.ForeColor = Color.Black;
                        lblmgs.ForeColor = Color.Black;
                        lblmgs1.ForeColor = Color.Black;

                        // Security is applied again here to re-enable Switch after the
                        // no-open-bottle branch disabled it, though only for users who have add
                        // permission.
                        SetSwitchButtonSecurity();
                    }
                }
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, thisMethodName);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, sqlEx);
			}
			catch (Exception generalEx)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, generalEx);
			}
		}

        /// <summary>
        /// Copies the bottles whose SiteId equals siteID into a new collection and leaves the input
        /// unchanged. No match gives an empty collection, and a null input makes Where throw
        /// ArgumentNullException, which is wrapped.
        /// </summary>
        private BulkBottleInfoCollection filterBottlesBySite(BulkBottleInfoCollection bcCollection, int siteID)
        {
            string thisMethodName = "filterBottlesBySite";
            try
            {
                BulkBottleInfoCollection myBbic = new BulkBottleInfoCollection();
                myBbic.AddRange(bcCollection.Where(b => b.SiteId == siteID));
                return myBbic;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, sqlEx);
            }
            catch (Exception generalEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, generalEx);
            }
        }

        /// <summary>
        /// This event-handler overload is wired to the four combos. It reports errors with
        /// Error.Show instead of rethrowing, so a failed reload leaves the form open.
        /// </summary>
        private void RetrieveBottles(Object sender, EventArgs e)
        {
            string thisMethodName = "RetrieveBottles";

            try
            {
                RetrieveBottles();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, sqlEx));
            }
            catch (Exception generalEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, generalEx));
            }
        }

		/// <summary>
		/// Binds the first table to the grid and applies the columnInfo layout. Columns that have
		/// no entry in columnInfo keep their default, empty settings.
		/// </summary>
		private void BindControls()
		{
			string thisMethodName = "BindControls";
			try
			{
						
				//Begin the grid initialization
                grdDetails.BeginInit();

				// Only simple property bindings are removed. The grid's data comes through
				// DataSource, which is replaced two lines below.
				grdDetails.DataBindings.Clear();

				//The following code will bind the specific columns in the underlying dataTable
				//with corresponding column objects in the grid

                grdDetails.AllowCellNavigation = false;
                // Binding the table itself means the grid reads its filtered DefaultView.
                grdDetails.DataSource = this.dsInventoryBottle.Tables[0];

                // Grid columns are indexed by position, so the order of the gridColumns enum must
                // match the column order returned by inv_bulk_bottle_inventory_retrieve_p.
                for (int col = 0; col < columnInfo.Length; col++)
                {
                    // For example, columnInfo[1] makes grid column 1 visible with the title Bulk
                    // Barcode at visible index 8.
                    grdDetails.Columns[col].Visible = columnInfo[col].columnVisible;
                    grdDetails.Columns[col].Title = columnInfo[col].columnLabel;
                    grdDetails.Columns[col].VisibleIndex = columnInfo[col].columnDisplayIndex;
                }

                grdDetails.EndInit();
                // Called after EndInit so the sizes apply to the finished column set.
                Grid.ResizeGridColumns(this.columnInfo, grdDetails);


                // The form's BindingContext returns the manager for this table object. Each
                // retrieve brings a new table, so cm becomes a new manager each time.
                cm = (CurrencyManager)this.BindingContext[dsInventoryBottle.Tables[0]];
                // A new handler is attached on every rebind, so position changes may run
                // cm_PositionChanged more than once.
                cm.PositionChanged += new System.EventHandler(cm_PositionChanged);

                if (grdDetails.DataRows.Count > 0)
                {
                    // The selection is emptied and no row is added back here. ValidateDetails will
                    // therefore reject a switch until a row is picked or cm_PositionChanged
                    // selects one.
                    grdDetails.SelectedRows.Clear();

                    if (cm.Position >= 0 && grdDetails.DataRows.Count > 0 && cm.Position < grdDetails.DataRows.Count && cm != null && cm.Position >= 0)
                    {
                        currentRowView = (DataRowView)cm.Current;
                    }
                }



            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, sqlEx);
            }
            catch (Exception generalEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, generalEx);
            }
        }


        /// <summary>
        /// Keeps the single selected grid row and currentRowView in step with the binding position,
        /// ignoring positions outside the row range.
        /// </summary>
        protected void cm_PositionChanged(Object sender, EventArgs e)
        {
            String thisMethodName = "cm_PositionChanged()";
            try
            {
                if (cm.Position >= 0 && grdDetails.DataRows.Count > 0 && cm.Position < grdDetails.DataRows.Count)
                {
                    grdDetails.SelectedRows.Clear();
                    // DataRows is indexed by cm.Position, which relies on the grid listing rows in
                    // the same order as the filtered view.
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[cm.Position]);
                    currentRowView = (DataRowView)cm.Current;
                }
     
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, sqlEx));
            }
            catch (Exception generalEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, generalEx));
            }

        }
        #endregion 

		#region Init / Dispose
		/// <summary>
		/// Designer layout. Apart from placement it wires the events: SelectedIndexChanged on the
		/// site combo and SelectedValueChanged on the three type combos go to RetrieveBottles, the
		/// buttons go to their click handlers, and the grid's MouseClick and KeyUp go to the
		/// selection handlers.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventorySwitchBulkBottle));
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.btnLaunchPumpSetup = new Tortara.Framework.Controls.NButton();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.btnSwitch = new Tortara.Framework.Controls.NButton();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.cboSiteFilter = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.cboDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTopDoseType = new Tortara.Framework.Controls.NLabel();
            this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTopDrugType = new Tortara.Framework.Controls.NLabel();
            this.cboBulkType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblBulkType = new Tortara.Framework.Controls.NLabel();
            this.pnlTopDetails = new Tortara.Framework.Controls.NPanel();
            this.grpCurrentOpenBottle = new Tortara.Framework.Controls.NGroupBox();
            this.lblCurrentBottleVolume = new Tortara.Framework.Controls.NLabel();
            this.lblActualBottleVolumeMeasure = new Tortara.Framework.Controls.NLabel();
            this.txtBottleVolumeMeasured = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblmgs1 = new Tortara.Framework.Controls.NLabel();
            this.lblBottleNumberValue = new Tortara.Framework.Controls.NLabel();
            this.lblLotNumberValue = new Tortara.Framework.Controls.NLabel();
            this.lblBottleNumber = new Tortara.Framework.Controls.NLabel();
            this.lblLotNumber = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentVolume = new Tortara.Framework.Controls.NLabel();
            this.lblmgs = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentBottleVolumeMeasured = new Tortara.Framework.Controls.NLabel();
            this.lblActualBottleVolume = new Tortara.Framework.Controls.NLabel();
            this.pnlComments = new Tortara.Framework.Controls.NPanel();
            this.pnlDetails1 = new Tortara.Framework.Controls.NNicePanel();
            this.grpComment = new Tortara.Framework.Controls.NGroupBox();
            this.txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlTopDetails.SuspendLayout();
            this.grpCurrentOpenBottle.SuspendLayout();
            this.pnlComments.SuspendLayout();
            this.pnlDetails1.SuspendLayout();
            this.grpComment.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlComments);
            this.pnlMain.Controls.Add(this.pnlTopDetails);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Controls.Add(this.pnlBottom);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.btnLaunchPumpSetup);
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Controls.Add(this.btnSwitch);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // btnLaunchPumpSetup
            // 
            this.btnLaunchPumpSetup.AssociatedLabel = null;
            this.btnLaunchPumpSetup.AssociatedMenuName = null;
            this.btnLaunchPumpSetup.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            resources.ApplyResources(this.btnLaunchPumpSetup, "btnLaunchPumpSetup");
            this.btnLaunchPumpSetup.Name = "btnLaunchPumpSetup";
            this.btnLaunchPumpSetup.Required = false;
            this.btnLaunchPumpSetup.UseVisualStyleBackColor = true;
            this.btnLaunchPumpSetup.Click += new System.EventHandler(this.btnLaunchPumpSetup_Click);
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            resources.ApplyResources(this.lblRequired, "lblRequired");
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.fCancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSwitch
            // 
            this.btnSwitch.AssociatedLabel = null;
            this.btnSwitch.AssociatedMenuName = null;
            this.btnSwitch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            resources.ApplyResources(this.btnSwitch, "btnSwitch");
            this.btnSwitch.Name = "btnSwitch";
            this.btnSwitch.Required = false;
            this.btnSwitch.Click += new System.EventHandler(this.btnSwitch_Click);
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
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.WidthFactor = 1D;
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
            this.cboDoseType.FormattingEnabled = true;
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
            this.cboDrugType.FormattingEnabled = true;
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
            resources.ApplyResources(this.cboBulkType, "cboBulkType");
            this.cboBulkType.FormattingEnabled = true;
            this.cboBulkType.IsDirty = false;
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
            // pnlTopDetails
            // 
            this.pnlTopDetails.AssociatedLabel = null;
            this.pnlTopDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlTopDetails.CanGrowHorizontally = false;
            this.pnlTopDetails.CanGrowVertically = false;
            this.pnlTopDetails.Controls.Add(this.grpCurrentOpenBottle);
            resources.ApplyResources(this.pnlTopDetails, "pnlTopDetails");
            this.pnlTopDetails.FixedHeight = 0D;
            this.pnlTopDetails.FixedWidth = 0D;
            this.pnlTopDetails.HeightFactor = 1D;
            this.pnlTopDetails.Name = "pnlTopDetails";
            this.pnlTopDetails.Required = false;
            this.pnlTopDetails.WidthFactor = 1D;
            // 
            // grpCurrentOpenBottle
            // 
            this.grpCurrentOpenBottle.AssociatedLabel = null;
            this.grpCurrentOpenBottle.CanGrowHorizontally = false;
            this.grpCurrentOpenBottle.CanGrowVertically = false;
            this.grpCurrentOpenBottle.Controls.Add(this.lblCurrentBottleVolume);
            this.grpCurrentOpenBottle.Controls.Add(this.lblActualBottleVolumeMeasure);
            this.grpCurrentOpenBottle.Controls.Add(this.txtBottleVolumeMeasured);
            this.grpCurrentOpenBottle.Controls.Add(this.lblmgs1);
            this.grpCurrentOpenBottle.Controls.Add(this.lblBottleNumberValue);
            this.grpCurrentOpenBottle.Controls.Add(this.lblLotNumberValue);
            this.grpCurrentOpenBottle.Controls.Add(this.lblBottleNumber);
            this.grpCurrentOpenBottle.Controls.Add(this.lblLotNumber);
            this.grpCurrentOpenBottle.Controls.Add(this.lblCurrentVolume);
            this.grpCurrentOpenBottle.Controls.Add(this.lblmgs);
            this.grpCurrentOpenBottle.FixedHeight = 0D;
            this.grpCurrentOpenBottle.FixedWidth = 0D;
            this.grpCurrentOpenBottle.HeightFactor = 1D;
            resources.ApplyResources(this.grpCurrentOpenBottle, "grpCurrentOpenBottle");
            this.grpCurrentOpenBottle.Name = "grpCurrentOpenBottle";
            this.grpCurrentOpenBottle.Required = false;
            this.grpCurrentOpenBottle.TabStop = false;
            this.grpCurrentOpenBottle.WidthFactor = 1D;
            // 
            // lblCurrentBottleVolume
            // 
            this.lblCurrentBottleVolume.AssociatedLabel = null;
            this.lblCurrentBottleVolume.IsDataLabel = false;
            resources.ApplyResources(this.lblCurrentBottleVolume, "lblCurrentBottleVolume");
            this.lblCurrentBottleVolume.Name = "lblCurrentBottleVolume";
            this.lblCurrentBottleVolume.Required = false;
            // 
            // lblActualBottleVolumeMeasure
            // 
            this.lblActualBottleVolumeMeasure.AssociatedLabel = null;
            this.lblActualBottleVolumeMeasure.IsDataLabel = false;
            resources.ApplyResources(this.lblActualBottleVolumeMeasure, "lblActualBottleVolumeMeasure");
            this.lblActualBottleVolumeMeasure.Name = "lblActualBottleVolumeMeasure";
            this.lblActualBottleVolumeMeasure.Required = false;
            // 
            // txtBottleVolumeMeasured
            // 
            this.txtBottleVolumeMeasured.AllowNegative = false;
            resources.ApplyResources(this.txtBottleVolumeMeasured, "txtBottleVolumeMeasured");
            this.txtBottleVolumeMeasured.AssociatedLabel = this.lblActualBottleVolumeMeasure;
            this.txtBottleVolumeMeasured.ForceDecimals = false;
            this.txtBottleVolumeMeasured.HiddenText = "";
            this.txtBottleVolumeMeasured.IsDirty = false;
            this.txtBottleVolumeMeasured.MaxValue = 99999.99D;
            this.txtBottleVolumeMeasured.MinValue = 0D;
            this.txtBottleVolumeMeasured.Name = "txtBottleVolumeMeasured";
            this.txtBottleVolumeMeasured.NumberOfDecimalDigits = 2;
            this.txtBottleVolumeMeasured.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.txtBottleVolumeMeasured.Required = true;
            this.txtBottleVolumeMeasured.ShowCutCopyPasteContextMenu = false;
            this.txtBottleVolumeMeasured.UnderlineYOffset = 0;
            // 
            // lblmgs1
            // 
            resources.ApplyResources(this.lblmgs1, "lblmgs1");
            this.lblmgs1.AssociatedLabel = null;
            this.lblmgs1.IsDataLabel = false;
            this.lblmgs1.Name = "lblmgs1";
            this.lblmgs1.Required = false;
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
            // lblBottleNumber
            // 
            this.lblBottleNumber.AssociatedLabel = null;
            this.lblBottleNumber.IsDataLabel = false;
            resources.ApplyResources(this.lblBottleNumber, "lblBottleNumber");
            this.lblBottleNumber.Name = "lblBottleNumber";
            this.lblBottleNumber.Required = false;
            // 
            // lblLotNumber
            // 
            this.lblLotNumber.AssociatedLabel = null;
            this.lblLotNumber.IsDataLabel = false;
            resources.ApplyResources(this.lblLotNumber, "lblLotNumber");
            this.lblLotNumber.Name = "lblLotNumber";
            this.lblLotNumber.Required = false;
            // 
            // lblCurrentVolume
            // 
            resources.ApplyResources(this.lblCurrentVolume, "lblCurrentVolume");
            this.lblCurrentVolume.AssociatedLabel = null;
            this.lblCurrentVolume.IsDataLabel = false;
            this.lblCurrentVolume.Name = "lblCurrentVolume";
            this.lblCurrentVolume.Required = false;
            // 
            // lblmgs
            // 
            resources.ApplyResources(this.lblmgs, "lblmgs");
            this.lblmgs.AssociatedLabel = null;
            this.lblmgs.IsDataLabel = false;
            this.lblmgs.Name = "lblmgs";
            this.lblmgs.Required = false;
            // 
            // lblCurrentBottleVolumeMeasured
            // 
            this.lblCurrentBottleVolumeMeasured.AssociatedLabel = null;
            this.lblCurrentBottleVolumeMeasured.IsDataLabel = false;
            resources.ApplyResources(this.lblCurrentBottleVolumeMeasured, "lblCurrentBottleVolumeMeasured");
            this.lblCurrentBottleVolumeMeasured.Name = "lblCurrentBottleVolumeMeasured";
            this.lblCurrentBottleVolumeMeasured.Required = false;
            // 
            // lblActualBottleVolume
            // 
            this.lblActualBottleVolume.AssociatedLabel = null;
            this.lblActualBottleVolume.IsDataLabel = false;
            resources.ApplyResources(this.lblActualBottleVolume, "lblActualBottleVolume");
            this.lblActualBottleVolume.Name = "lblActualBottleVolume";
            this.lblActualBottleVolume.Required = false;
            // 
            // pnlComments
            // 
            this.pnlComments.AssociatedLabel = null;
            this.pnlComments.BackColor = System.Drawing.Color.Transparent;
            this.pnlComments.CanGrowHorizontally = false;
            this.pnlComments.CanGrowVertically = false;
            this.pnlComments.Controls.Add(this.pnlDetails1);
            resources.ApplyResources(this.pnlComments, "pnlComments");
            this.pnlComments.FixedHeight = 0D;
            this.pnlComments.FixedWidth = 0D;
            this.pnlComments.HeightFactor = 1D;
            this.pnlComments.Name = "pnlComments";
            this.pnlComments.Required = false;
            this.pnlComments.WidthFactor = 1D;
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
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.MaximumSize;
            containerImage1.Transparency = 50;
            this.pnlDetails1.ContainerImage = containerImage1;
            this.pnlDetails1.Controls.Add(this.grpComment);
            resources.ApplyResources(this.pnlDetails1, "pnlDetails1");
            this.pnlDetails1.FixedHeight = 0D;
            this.pnlDetails1.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails1.FooterImage = headerImage1;
            this.pnlDetails1.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails1.FooterVisible = false;
            this.pnlDetails1.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.InfoBarInformation;
            headerImage2.Image = null;
            this.pnlDetails1.HeaderImage = headerImage2;
            this.pnlDetails1.HeaderText = "NPanelBase";
            this.pnlDetails1.HeaderVisible = false;
            this.pnlDetails1.HeightFactor = 1D;
            this.pnlDetails1.IsExpanded = true;
            this.pnlDetails1.Name = "pnlDetails1";
            this.pnlDetails1.OriginalFooterVisible = false;
            this.pnlDetails1.OriginalHeight = 0;
            this.pnlDetails1.Required = false;
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.LinearHorizontal;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.LinearDiagonalDown;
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
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.LinearHorizontal;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Default;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails1.Style = panelStyle1;
            this.pnlDetails1.WidthFactor = 1D;
            // 
            // grpComment
            // 
            this.grpComment.AssociatedLabel = null;
            this.grpComment.CanGrowHorizontally = false;
            this.grpComment.CanGrowVertically = false;
            this.grpComment.Controls.Add(this.txtComment);
            this.grpComment.FixedHeight = 0D;
            this.grpComment.FixedWidth = 0D;
            this.grpComment.HeightFactor = 1D;
            resources.ApplyResources(this.grpComment, "grpComment");
            this.grpComment.Name = "grpComment";
            this.grpComment.Required = false;
            this.grpComment.TabStop = false;
            this.grpComment.WidthFactor = 1D;
            // 
            // txtComment
            // 
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.AssociatedLabel = null;
            this.txtComment.HiddenText = "";
            this.txtComment.IsDirty = false;
            this.txtComment.Name = "txtComment";
            this.txtComment.Required = false;
            this.txtComment.ShowCutCopyPasteContextMenu = false;
            this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.MultiLine;
            this.txtComment.UnderlineYOffset = 0;
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grdDetails);
            resources.ApplyResources(this.pnlGrid, "pnlGrid");
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.WidthFactor = 1D;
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
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.Standard2003;
            this.grdDetails.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdDetails_MouseClick);
            this.grdDetails.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grdDetails_KeyUp);
            // 
            // InventorySwitchBulkBottle
            // 
            this.Name = "InventorySwitchBulkBottle";
            this.pnlMain.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlTopDetails.ResumeLayout(false);
            this.grpCurrentOpenBottle.ResumeLayout(false);
            this.pnlComments.ResumeLayout(false);
            this.pnlDetails1.ResumeLayout(false);
            this.grpComment.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Switch
        /// <summary>
        /// Runs the checks and then SwitchBottles. Any failure in them is shown with Error.Show
        /// instead of being rethrown, so the form stays open.
        /// </summary>
        private void btnSwitch_Click(object sender, System.EventArgs e)
		{
			string thisMethodName = "btnSwitch_Click";
			try
			{
				
				// There is nothing to switch until BindControls has created cm, which happens only
				// when an open bottle exists for the current selection.
				if (cm == null)
					return;

                // A position of -1 means the bound view has no rows, for example when the status
                // filter left none.
                if (cm.Position < 0)
					return;

                // The checks run in this order: required fields and the dose increment first, then
                // the optional second-person validation, then the variance prompt.
                if (!ValidateDetails(pnlTopDetails))
					return;

                if (!ValidateByUser())
                    return;

                // Example: computed 120, measured 100 and maxSwitchAmount 10 give |120 - 100| =
                // 20, which is more than 10 and brings up the Yes/No prompt. A difference of
                // exactly 10 switches without asking.
                if (Math.Abs((Convert.ToDouble(this.lblCurrentVolume.Text) - Convert.ToDouble(this.txtBottleVolumeMeasured.Text))) > maxSwitchAmount)
                {
                    // Answering No skips SwitchBottles and leaves the entered values on the form.
                    if (MessageBox.Show("The difference between the Actual Measured Mgs. (" + this.txtBottleVolumeMeasured.Text + ")" + 
                                        " and the Computer Volume for the open bottle (" + this.lblCurrentVolume.Text + ")" +
                                        " is greater than " + maxSwitchAmount.ToString() + " mgs.  \n\nThis is above the normal variation"
                                        + " for a bottle.  Please verify that the amount you entered as" +
                                        " Actual is the actual measured volume.  The amount entered should be in milligrams (mgs).  Do you want to continue with this amount?",
                                        "Switch Bottle?", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        SwitchBottles();
                    }
                }
                else
                {
                    SwitchBottles();
                }
                // This runs whether the switch succeeded, failed or was declined. The open-bottle
                // cache is cleared and other screens are told to reload.
                this.MainSDIForm.openBottleCollection.Clear();
                MainSDIForm.OnInventoryChanged();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, sqlEx));
			}
			catch (Exception generalEx)
			{
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, generalEx));
			}
		}
     
        /// <summary>
        /// Returns true when the RequireValidationOnSwitchBulkInventory preference is off. When it
        /// is on, the switch goes ahead only if the dialog returns OK and its result is Accepted.
        /// Cancelling the dialog or any other result stops the switch.
        /// </summary>
        private bool ValidateByUser()
        {
            // Shows a modal validation dialog only when the preference is on. The dialog is
            // disposed by the using block after its results are read.
            string thisMethodName = "ValidateByUser";
            try
            {
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequireValidationOnSwitchBulkInventory")) 
                {
                    // Built with the ControlledDrugAddition request type and the
                    // InventoryAddBulkBottle form id. SwitchBottles passes that same form id to
                    // update_common_validation_log_values_p.
                    using (Solsalio.Common.Forms.BaseValidationForm validationForm = new Solsalio.Common.Forms.BaseValidationForm("Please Validate Unit Inventory Addition", false,
                    ((App)MainSDIForm.appObject).UserID, ((App)MainSDIForm.appObject).UserDisplayID, (int)Enumerators.ValidationRequestTypes.ControlledDrugAddition, "", MainSDIForm.Server, (App)MainSDIForm.appObject,
                    (int)Enumerators.Forms.InventoryAddBulkBottle, -1))
                    {
                        DialogResult result = validationForm.ShowDialog();
                        Enumerators.ValidationResults validateResult = validationForm.validationResult;
                        // The dialog result and the form's validationResult must both agree. OK
                        // with any validation result other than Verified still returns false.
                        if (result == System.Windows.Forms.DialogResult.OK && validateResult == Enumerators.ValidationResults.Verified)
                        {
                            return true;
                        }
                        return false;
                    }
                }
                return true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, sqlEx);
            }
            catch (Exception generalEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, generalEx);
            }
        }

        /// <summary>
        /// Records the swap through one stored procedure: the open bottle is the source and the
        /// grid's current row is the destination. The measured volume is what gets transferred, and
        /// the gap between the computed and measured volumes is logged as a loss or gain.
        /// </summary>
        private void SwitchBottles()
        {
            string thisMethodName = "SwitchBottles";
            try
            {
                int iReconciliation = 0;
                // Parsed as float here, while btnSwitch_Click compared the same texts as double.
                // Empty or non-numeric text throws FormatException, which is wrapped and rethrown.
                float currentvolume = float.Parse(lblCurrentVolume.Text);
                float volumemeasured = float.Parse(this.txtBottleVolumeMeasured.Text);
                // A computed volume above the measured one counts as a loss, below it as a gain,
                // and an exact match as NoThresholdExceeded. For example, computed 120 and
                // measured 115 records a Loss with a reconcile amount of 5.
                if (currentvolume > volumemeasured)
                {
                    iReconciliation = (int)Enumerators.BulkBottleReconciliationType.Loss;
                }
                else if(currentvolume< volumemeasured)
                {
                    iReconciliation = (int)Enumerators.BulkBottleReconciliationType.Gain;
                }
                else
                {
                    iReconciliation = (int)Enumerators.BulkBottleReconciliationType.NoThresholdExceeded;
                }

                // The reconcile amount is never negative. The direction of the change is carried
                // only by iReconciliation.
                float iReconcileAmount = Math.Abs(volumemeasured - currentvolume);
                // The whole measured volume is sent as the transfer amount, not the difference
                // between the two volumes.
                float iTransferAmount = volumemeasured;
                int iSourceBottleId = bfOpenBottle.Id; 
                // The destination is read at cm.Position, not from grdDetails.SelectedRows. The
                // mouse and key handlers keep the selection pointing at that row.
                int iDestinationBottleId =  Convert.ToInt32(Grid.GetGridValue(this.grdDetails, (int)gridColumns.colBulkBottleId, cm.Position, cm));
                // Leading and trailing spaces are removed before the comment is sent.
                string sComment = this.txtComment.Text.Trim();
                // The site is passed as the combo holds it, without converting it to int as
                // RetrieveBottles does.
                object site = this.cboSiteFilter.SelectedValue;

                // The order of the values in this array must match the parameters of
                // inv_switch_bottles_p. The two trailing zeros fill the output slots that are
                // later read as parameterCollection[9] and [10].
                NetSqlParameterCollection parameterCollection = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_switch_bottles_p",
                    new object[] {   site,
                        iSourceBottleId,
                        iReconcileAmount,
                        ((App)MainSDIForm.appObject).UserID,
                        iReconciliation,
                        sComment,
                        ((App)MainSDIForm.appObject).MachineName,
                        iTransferAmount,
                        iDestinationBottleId,
                        0,
                        0
                    })).Result;

                //Refresh the Validation Log with db generated ID
                using (DataSet dsResults = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("update_common_validation_log_values_p", false,
                    new object[]{Convert.ToInt32(Enumerators.Forms.InventoryAddBulkBottle), 
                        Convert.ToInt32(parameterCollection[9].Value),
                        ((App)MainSDIForm.appObject).UserID})).Result)
                {}

                // A negative value in output slot 10 means the switch failed. In that case the
                // form stays open with its current data.
                if (Convert.ToInt32(parameterCollection[10].Value) < 0)
                {
                    // The form, the grid and the entered volume stay as they were, and
                    // btnSwitch_Click then clears the open-bottle cache.
                    MessageBox.Show("Switching the bottle Failed. Please close and open this form and try again.");
                }
                else
                {
                    MessageBox.Show("Bottles switched. New Bottle has been opened and is ready to use.","Bottle Switch Successful");
                    // The form closes only after a successful switch.
                    this.Close(this.Tag.ToString());
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, sqlEx);
            }
            catch (Exception generalEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, generalEx);
            }
        }

        /// <summary>
        /// Marks empty required fields inside pControl in Firebrick and shows lblRequired. It then
        /// checks that a grid row is selected and that the measured volume fits the increment of
        /// the chosen dose type.
        /// </summary>
        protected bool ValidateDetails(Control pControl)
        {
            string thisMethodName = "ValidateDetails()";
            try
            {
                // Holds the result of ResetLabel and decides the return value at both the first
                // and last return.
                bool RequiredIsEmpty = false;

                // Labels are restored before ResetLabel runs again, so highlights left over from
                // an earlier failed attempt are cleared.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pControl, Color.Empty);

                // lblActualBottleVolumeMeasure is the AssociatedLabel of txtBottleVolumeMeasured,
                // and it is also set to black here directly.
                this.lblActualBottleVolumeMeasure.ForeColor = Color.Black;
                this.lblRequired.Visible = false;

                RequiredIsEmpty = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(pControl, Color.Firebrick);

                lblRequired.Visible = RequiredIsEmpty;

                if (RequiredIsEmpty)
                {
                    MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
                    return !RequiredIsEmpty;
                }

                // BindControls leaves no row selected, so this check fails until the user clicks a
                // row, moves with the keys or cm_PositionChanged selects one.
                if (grdDetails.SelectedRows.Count <= 0)
                {
                    MessageBox.Show("You must select bottles from the list of available bottles", "No Bottles Selected");
                    return false;
                }

                // An empty measured text skips the increment check and reaches the final return.
                if (this.txtBottleVolumeMeasured.Text != "")
                {
                    // ValidateAmount from the dose type collection decides whether the measured
                    // amount suits the selected dose type. The message below quotes that dose
                    // type's SmallestAmount as the allowed increment.
                    if (!MainSDIForm.doseTypeCollection.ValidateAmount(Convert.ToDouble(this.txtBottleVolumeMeasured.Text), 
                        Convert.ToInt32(this.cboDoseType.SelectedValue))) 
                    {
                        int DoseTypeId = Convert.ToInt32(this.cboDoseType.SelectedValue);
                        // Single() throws if the selected dose type is not in doseTypeCollection,
                        // or if it appears there more than once.
                        double SmallestDisplayAmount = (MainSDIForm.doseTypeCollection).Where(d => d.Id == DoseTypeId).Single().SmallestAmount;
                        MessageBox.Show("Actual Bottle Volume value is not correct. The Dose type ( " + cboDoseType.Text + " ) doesn't allow change by this increment. The amount must be "
                                                + "increments of " + SmallestDisplayAmount.ToString() + " mgs. Please re-adjust your Actual Bottle Volume Amount and try again.", "Actual Bottle Volume is invalid");
                        return false;
                    }
                }

                // Reaching this point means RequiredIsEmpty is false, so the result is true.
                return !RequiredIsEmpty;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, sqlEx);
            }
            catch (Exception generalEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, generalEx);
            }
        }
        #endregion

        #region On Refresh

        /// <summary>
        /// Reloads the sites and bottles only when another screen has marked inventory as changed.
        /// The flag is cleared only after the reload succeeds.
        /// </summary>
        public override void RefreshScreen()
        {
            string thisMethodName = "RefreshScreen";
            try
            {
                if (NeedsInventoryRefresh)
                {
                    // Only the site list is rebuilt, and the three type combos keep their current
                    // selections before the bottles reload.
                    Tortara.Framework.Common.Forms.CommonMethods.FillSiteCombo(cboSiteFilter, ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID, ((App)MainSDIForm.appObject).SiteList, ((App)MainSDIForm.appObject).SiteID);

                    RetrieveBottles();
                    NeedsInventoryRefresh = false;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, sqlEx);
            }
            catch (Exception generalEx)
            {
                throw new TortaraException("", CLASS_NAME, thisMethodName, generalEx);
            }
        }

        #endregion

        /// <summary>
        /// Adds a selection for the current row if a key press left none selected, so
        /// ValidateDetails still sees a selected row.
        /// </summary>
        private void grdDetails_KeyUp(object sender, KeyEventArgs e)
        {
            string thisMethodName = "grdDetails_KeyUp";
            try
            {
                // With no rows there is nothing to select, and cm.Position would be -1.
                if (grdDetails.DataRows.Count <= 0)
                {
                    return;
                }

                // Both a current grid row and a bound cm are required. The row added is the one at
                // cm.Position, which SwitchBottles also reads as the destination.
                if (grdDetails.CurrentRow != null && cm != null && cm.Position >= 0)
                {
                    // Unlike cm_PositionChanged, this never replaces an existing selection. It
                    // only fills an empty one.
                    if (grdDetails.SelectedRows.Count == 0)
                    {
                        grdDetails.SelectedRows.Add(grdDetails.DataRows[cm.Position]);
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, sqlEx));
            }
            catch (Exception generalEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, generalEx));
            }

        }

        /// <summary>
        /// Does the same as the key handler, but for mouse clicks.
        /// </summary>
        private void grdDetails_MouseClick(object sender, MouseEventArgs e)
        {
            string thisMethodName = "grdDetails_MouseClick";
            try
            {
                if (grdDetails.DataRows.Count <= 0)
                {
                    return;
                }
                // The same conditions as the key handler, so a click that leaves the selection
                // empty gets the row at cm.Position selected.
                if (grdDetails.CurrentRow != null && cm != null && cm.Position >= 0)
                {
                    if (grdDetails.SelectedRows.Count == 0)
                    {
                        grdDetails.SelectedRows.Add(grdDetails.DataRows[cm.Position]);
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, sqlEx));
            }
            catch (Exception generalEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, generalEx));
            }
        }

        /// <summary>
        /// Opens the pump setup screen. It is disposed after Display returns.
        /// </summary>
        private void btnLaunchPumpSetup_Click(object sender, EventArgs e)
        {
            string thisMethodName = "btnLaunchPumpSetup_Click";
            try
            {
                // The pump setup screen gets MainSDIForm and the pump-setup mode. Nothing on this
                // form is reloaded after it closes.
                PumpSetup oPumpSetup = new PumpSetup(MainSDIForm, Solsalio.Client.UtilClasses.Pump.PumpSetupFormMode.enuPumpSetup);
                oPumpSetup.Display();
                // Dispose runs as soon as Display returns, so the instance is not kept or reused.
                oPumpSetup.Dispose();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, thisMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, sqlEx));
            }
            catch (Exception generalEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, generalEx));
            }
        }
    }
}

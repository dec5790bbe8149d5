using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Common;
using System.Linq;
using Xceed.Grid;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Bulk;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.InventoryDispense;
using Solsalio.Client.Pump;

namespace Solsalio.Client
{
    /// <summary>
    /// Description: This form is used to add units of a drug to the unit dose inventory.
    /// </summary>
    public partial class InventoryAddUnitsFromBulk : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Class Level Variables

        #region GridColumns structure
        /// <summary>
        /// Positions of the columns returned by inv_unit_inventory_retrieve_p: each member's value
        /// is both the index into columnInfo and the index of the grid column that BindControls
        /// styles, so the members must stay in the same order as the procedure's result columns.
        /// The nine members match gridColumnsCount in InitGrid.
        /// </summary>
        enum gridColumns
        {
            /// <summary>
            /// InitGrid sets no entries for the three Id columns, so their columnInfo slots keep
            /// default values and BindControls hides them (columnVisible false) while the Desc
            /// columns beside them are shown.
            /// </summary>
            colUnitTypeId,
            colUnitTypeDesc,
            colDrugTypeId,
            colDrugTypeDesc,
            colDoseTypeId,
            colDoseTypeDesc,
            colCurrentAmount,
            colNoOfUnits,
            colTotalMgs,
        };
        #endregion
        /// <summary>
        /// Replaced by each RetrieveBottles call; only Tables[0] is bound to grdDetails, and its
        /// column order must follow gridColumns.
        /// </summary>
        private DataSet dsInventoryBottle = new DataSet();
        /// <summary>
        /// Pushed, together with each method's METHOD_NAME, onto the call stack of every
        /// TortaraException raised in this form.
        /// </summary>
        private string CLASS_NAME = "InventoryAddUnitsFromBulk";
        /// <summary>
        /// Pump 1 and pump 2 switches copied from AppSettings in Display; until then they default
        /// to true. PumpStatus needs a pump's switch, its workstation switch and mbHasPermission
        /// all true to enable the pump button.
        /// </summary>
        bool bUsePump = true;
        bool bUsePump2 = true;
        /// <summary>
        /// Workstation-level pump switches, also read from AppSettings in Display and checked
        /// alongside bUsePump and bUsePump2.
        /// </summary>
        bool bWorkstationUsePump = true;
        bool bWorkstationUsePump2 = true;
        /// <summary>
        /// Display sets this to false unless the user holds add, edit and delete permission on
        /// screen 104; PumpStatus reads it, so a user without all three never gets the pump button
        /// enabled.
        /// </summary>
        bool mbHasPermission = true;
        #endregion
        
        #region Constructors

        /// <summary>
        /// Constructor for the InventoryAddUnitsFromBulk object
        /// </summary>
        public InventoryAddUnitsFromBulk()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// dispose
        /// <summary>
        /// Override back into the component.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released, and only when called from Dispose(); the
            // base class cleanup runs in both cases.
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
        #region ISolsalioForm Members

        /// <summary>
        /// Displays the form
        /// </summary>
        /// <param name="arguments">None</param>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display()";
            try
            {
                // The main panel stays hidden while data loads; the finally block shows it again
                // whether loading succeeds or throws.
                pnlMain.Visible = false;

                // MainSDIForm must be set first because every later step reads appObject, the
                // server or the open bottle collection through it.
                MainSDIForm = (MainForm)this.SdiParent;

                // Kept in ctCodeTables so LoadListsAndCombos can bind the unit, dose and drug type
                // combos from it.
                ctCodeTables = MainSDIForm.appObject.CodeTables;

                // Loads the bulk bottle collection for this machine name into bcCollection, which
                // ValidateAddUnitsFromBulk, ValidateOpen and PumpDoses search later. Result blocks
                // until the call ends and wraps any failure in an AggregateException, so it
                // reaches the general Exception handler rather than the TortaraException one; the
                // same holds for every Task.Run(...).Result below.
                bcCollection = Task.Run(() =>
                    BulkBottleInfoServiceWrapper.GetBulkBottleCollection(MainSDIForm.appObject.MachineName)
                ).Result;

                // Placeholder only; RetrieveBottles replaces it with the dispense settings for the
                // selected drug and dose type before its shelf life is read.
                oInventoryDispense = new Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense();

                // All three permissions on the same screen id are required; missing any one hides
                // both add buttons and clears mbHasPermission.
                if (MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 104)
                    && MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 104)
                    && MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 104))
                {
                    btnAddbyHand.Visible = true;
                    btnAddfromPump.Visible = true;
                    mbHasPermission = true;
                }
                else
                {
                    btnAddfromPump.Visible = false;
                    btnAddbyHand.Visible = false;
                    mbHasPermission = false;
                }

                // The pump flags decide the pump button's visibility here; PumpStatus then decides
                // whether it is enabled for the selected drug and dose type.
                bUsePump = AppSettings.UsePump1;
                bUsePump2 = AppSettings.UsePump2;
                bWorkstationUsePump = Convert.ToBoolean(AppSettings.UsePump1);
                bWorkstationUsePump2 = Convert.ToBoolean(AppSettings.UsePump2);

                // With both pumps switched off the button is hidden and the four pump type ids
                // stay at 0. Otherwise a branch whose pump and workstation switches are both on
                // copies the configured drug and dose type ids of both pumps, so PumpStatus can
                // compare either pump against the combos.
                if (!bUsePump && !bUsePump2)
                {
                    //don't show the pump button because either one main pump or all pumps are turned off
                    btnAddfromPump.Visible = false;
                }
                else if (bUsePump && bWorkstationUsePump)
                {
                    miDoseType1 = AppSettings.Pump1DoseTypeId;
                    miDrugType1 = AppSettings.Pump1DrugTypeId;
                    miDoseType2 = AppSettings.Pump2DoseTypeId;
                    miDrugType2 = AppSettings.Pump2DrugTypeId;

                    // This enabled state is provisional: RetrieveBottles, called at the end of
                    // Display, runs PumpStatus and resets it for the current combo selection.
                    btnAddfromPump.Enabled = true;
                }
                else if (bUsePump2 && bWorkstationUsePump2)
                {
                    miDoseType1 = AppSettings.Pump1DoseTypeId;
                    miDrugType1 = AppSettings.Pump1DrugTypeId;
                    miDoseType2 = AppSettings.Pump2DoseTypeId;
                    miDrugType2 = AppSettings.Pump2DrugTypeId;
                    btnAddfromPump.Enabled = true;
                }
                else
                {
                    // Neither pump is on for this workstation, so the button stays visible but
                    // disabled and the pump type ids remain 0.
                    btnAddfromPump.Enabled = false;
                }
                this.IsInventoryAware = true;

                // The order matters: combos must be filled before RetrieveBottles reads their
                // SelectedValue, and InitGrid must build columnInfo before BindControls loops over
                // it. LoadListsAndCombos raises bLoading so combo change events fired while
                // binding do not reach RetrieveBottles while columnInfo is still null.
                this.LoadListsAndCombos();
                this.InitGrid();
                this.RetrieveBottles();
                this.Show();
            }
            catch (TortaraException err)
            {
                // Every method in this form follows the same pattern: a TortaraException gets this
                // class and method pushed onto its call stack and is rethrown, while SQL and other
                // exceptions are wrapped in a new TortaraException.
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Refreshes the screen with updated data
        /// </summary>
        public override void RefreshScreen()
        {
            string METHOD_NAME = "RefreshScreen";
            try
            {
                // Runs only when the base class has flagged the form for an inventory refresh; the
                // flag is cleared only at the end, so a failure partway through leaves it set and
                // the next call tries again.
                if (NeedsInventoryRefresh)
                {
                    // bLoading is not raised here, so if refilling the site combo changes its
                    // selection, the combo handler also runs RetrieveBottles and then Clear.
                    Tortara.Framework.Common.Forms.CommonMethods.FillSiteCombo(this.cboSiteFilter, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID, MainSDIForm.appObject.SiteList, MainSDIForm.appObject.SiteID);

                    // bcCollection is fetched again because bottles may have been opened or closed
                    // since Display loaded it.
                    bcCollection = Task.Run(() =>
                        BulkBottleInfoServiceWrapper.GetBulkBottleCollection(MainSDIForm.appObject.MachineName)
                    ).Result;

                    // Only the primary split bottle choice is dropped here; the secondary and
                    // third split ids keep their values until Clear runs.
                    this.mlPrimarySplitBottleId = 0;
                    this.mbNeedPrimarySplitBulkBottle = false;

                    RetrieveBottles();

                    // Rebuilds the split breakdown only when both entry fields hold text;
                    // double.Parse throws on text that is not a number, which the general handler
                    // wraps.
                    if (this.txtTotalamount.Text != "" && this.txtNoOfUnits.Text != "")
                    {
                        this.CalculateSplitInventoryAmounts(Convert.ToInt32(this.cboDoseType.SelectedValue), double.Parse(this.txtTotalamount.Text));
                    }

                    NeedsInventoryRefresh = false;
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }
        #endregion
        #region List and Combo methods

        /// <summary>
        /// Gets list of elements for comboboxes and attaches them
        /// </summary>
        private void LoadListsAndCombos()
        {
            string METHOD_NAME = "LoadListsAndCombos";
            try
            {
                // While bLoading is true, RetrieveBottles returns immediately and
                // txtTotalamount_TextChanged skips its split recalculation, so binding the four
                // combos triggers no data access.
                bLoading = true;

                Tortara.Framework.Common.Forms.CommonMethods.FillSiteCombo(this.cboSiteFilter, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID, MainSDIForm.appObject.SiteList, MainSDIForm.appObject.SiteID);
                // cboUnitInventoryType is hidden and disabled by the designer, yet its
                // SelectedValue feeds the retrieve procedure, PumpDoses and ValidateOpen, so it
                // still has to be bound.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboUnitInventoryType, (short)MethEnumerators.CodeTableTypes.ctUnitInventoryUnitTypes);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDoseType, (short)MethEnumerators.CodeTableTypes.ctDoseTypes);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDrugType, (short)MethEnumerators.CodeTableTypes.ctDrugTypes);

                bLoading = false;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }
        #endregion
        #region Grid init and refresh methods

        /// <summary>
        /// Initialize the grid with columns
        /// </summary>
        private void InitGrid()
        {
            string METHOD_NAME = "InitGrid";
            try
            {
                // Nine entries, one per gridColumns member; BindControls loops over
                // columnInfo.Length and so styles the first nine grid columns.
                this.gridColumnsCount = 9;
                this.columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[this.gridColumnsCount];
                // Only the six description and amount columns get labels; display indexes run 1 to
                // 6 and their width percents add up to 100 (25 + 25 + 25 + 10 + 5 + 10), the set
                // Grid.ResizeGridColumns receives in BindControls.
                columnInfo[(int)gridColumns.colUnitTypeDesc].columnLabel = "Unit Type";
                columnInfo[(int)gridColumns.colUnitTypeDesc].columnVisible = true;
                columnInfo[(int)gridColumns.colUnitTypeDesc].columnDisplayIndex = 1;
                columnInfo[(int)gridColumns.colUnitTypeDesc].columnDisplayWidthPercent = 25;

                columnInfo[(int)gridColumns.colDrugTypeDesc].columnLabel = "Drug Type";
                columnInfo[(int)gridColumns.colDrugTypeDesc].columnVisible = true;
                columnInfo[(int)gridColumns.colDrugTypeDesc].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colDrugTypeDesc].columnDisplayWidthPercent = 25;

                columnInfo[(int)gridColumns.colDoseTypeDesc].columnLabel = "Dose Type";
                columnInfo[(int)gridColumns.colDoseTypeDesc].columnVisible = true;
                columnInfo[(int)gridColumns.colDoseTypeDesc].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colDoseTypeDesc].columnDisplayWidthPercent = 25;

                columnInfo[(int)gridColumns.colCurrentAmount].columnLabel = "Unit Amount";
                columnInfo[(int)gridColumns.colCurrentAmount].columnVisible = true;
                columnInfo[(int)gridColumns.colCurrentAmount].columnDisplayIndex = 4;
                columnInfo[(int)gridColumns.colCurrentAmount].columnDisplayWidthPercent = 10;

                columnInfo[(int)gridColumns.colNoOfUnits].columnLabel = "# of Units";
                columnInfo[(int)gridColumns.colNoOfUnits].columnVisible = true;
                columnInfo[(int)gridColumns.colNoOfUnits].columnDisplayIndex = 5;
                columnInfo[(int)gridColumns.colNoOfUnits].columnDisplayWidthPercent = 5;

                // Total Mgs. is the last result column, index 8; any column the procedure returns
                // after it lies outside columnInfo and keeps the grid's default settings.
                columnInfo[(int)gridColumns.colTotalMgs].columnLabel = "Total Mgs.";
                columnInfo[(int)gridColumns.colTotalMgs].columnVisible = true;
                columnInfo[(int)gridColumns.colTotalMgs].columnDisplayIndex = 6;
                columnInfo[(int)gridColumns.colTotalMgs].columnDisplayWidthPercent = 10;

            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }
        #endregion

        #region Form Control Events

        /// <summary>
        /// Closes the form
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnClose_Click";
            try
            {
                // Closes by the key kept in Tag; a null Tag makes ToString throw, and the error is
                // shown instead of closing.
                this.Close(this.Tag.ToString());
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Event handlers end the chain here: they show the error through Error.Show
                // instead of rethrowing, since no calling code could catch it.
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
        }

        /// <summary>
        /// Retrieves the inventory bottles currently in the system
        /// </summary>
        private void RetrieveBottles()
        {
            string METHOD_NAME = "RetrieveBottles";
            try
            {
                // Returns at once while bLoading is set, so combo and code-driven changes during
                // loading or TotalAmountChanged do not reload the grid.
                if (!this.bLoading)
                {
                    ArrayList arrayParameters = new ArrayList();
                    // The four current combo values become the procedure's int parameters, passed
                    // as their boxed SelectedValue objects.
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@drug_type_id", SqlDbType.Int, 4, ParameterDirection.Input, this.cboDrugType.SelectedValue));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@dose_type_id", SqlDbType.Int, 4, ParameterDirection.Input, this.cboDoseType.SelectedValue));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@unit_type_id", SqlDbType.Int, 4, ParameterDirection.Input, this.cboUnitInventoryType.SelectedValue));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@site_id", SqlDbType.Int, 4, ParameterDirection.Input, this.cboSiteFilter.SelectedValue));

                    // The new dataset replaces dsInventoryBottle before BindControls rebinds the
                    // grid to its first table.
                    dsInventoryBottle = Task.Run(() =>
                        RemoteDataAccessServiceWrapper.GetData("inv_unit_inventory_retrieve_p", false, arrayParameters)
                     ).Result;

                    // Order: grid first, then the pump button for the same drug and dose type,
                    // then the split breakdown, and last the default expiration date.
                    BindControls();
                    PumpStatus();

                    //Re-calculate the inventory amounts and update the display
                    if (this.txtTotalamount.Text != "")
                    {
                        // When called from the combo handler, Clear runs right after this method
                        // and empties the amount, which in turn empties the breakdown built here.
                        this.CalculateSplitInventoryAmounts(Convert.ToInt32(this.cboDoseType.SelectedValue), Convert.ToDouble(this.txtTotalamount.Text));
                    }

                    // ToString throws NullReferenceException when a combo has no selection, which
                    // the general handler wraps.
                    int piDrugType = Convert.ToInt32(this.cboDrugType.SelectedValue.ToString());
                    int piDoseType = Convert.ToInt32(this.cboDoseType.SelectedValue.ToString());

                    // Dispense settings for the selected drug and dose type, whose iShelfLife is
                    // read just below.
                    oInventoryDispense = Task.Run(() =>
                         InventoryDispenseServiceWrapper.GetInventoryDispense(piDrugType, piDoseType)
                     ).Result;

                    DateTime curr = MainSDIForm.CurrentDate;
                    int piShelfLife = oInventoryDispense.iShelfLife;
                    // The default expiration is the form's current date plus the shelf life in
                    // days, e.g. a shelf life of 14 gives the current date plus 14 days; any date
                    // the user picked is replaced on every retrieval.
                    this.dteExpirationDate.Value = curr.AddDays(piShelfLife);

                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        /// <summary>
        /// Allow Pump Function of the Pump button based on the Drug type and Dose Type
        /// </summary>
        private void PumpStatus()
        {
            string METHOD_NAME = "PumpStatus";
            try
            {
                // Pump 1 is checked first: the button is enabled when the combos match pump 1's
                // configured drug and dose type and pump 1, its workstation switch and the
                // permission flag are all on. For example, with pump 2 set to drug type 7 and dose
                // type 1, selecting those values enables the button only if the pump 1 check fails
                // and pump 2's two switches and the permission are on.
                if (miDrugType1 == Convert.ToInt32(this.cboDrugType.SelectedValue.ToString()) && miDoseType1 == Convert.ToInt32(this.cboDoseType.SelectedValue.ToString())
                    && bUsePump && bWorkstationUsePump && mbHasPermission)
                {
                    btnAddfromPump.Enabled = true;
                }
                else
                {
                    btnAddfromPump.Enabled = false;
                    if (miDrugType2 == Convert.ToInt32(this.cboDrugType.SelectedValue.ToString()) && miDoseType2 == Convert.ToInt32(this.cboDoseType.SelectedValue.ToString())
                      && bUsePump2 && bWorkstationUsePump2 && mbHasPermission)
                    {
                        btnAddfromPump.Enabled = true;
                    }
                    else
                    {
                        btnAddfromPump.Enabled = false;
                    }
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        /// <summary>
        /// Retrieves the inventory bottles currently in the system
        /// </summary>
        /// <param name="sender">NComboBox</param>
        private void RetrieveBottles(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "RetrieveBottles";
            try
            {
                // SelectedIndex is -1 while a combo is empty or being rebound; nothing is reloaded
                // or cleared then.
                if (((NStandardCombo)sender).SelectedIndex > -1)
                {
                    this.RetrieveBottles();
                    // Clear runs after each selection change, wiping the entered amounts, patient
                    // and any split bottle ids chosen for the previous selection; it also runs
                    // while bLoading is set, when the reload itself is skipped.
                    this.Clear();
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
        }
        #endregion
        #region Binding grid and control methods

        /// <summary>
        /// Binds the grid display data
        /// </summary>
        private void BindControls()
        {
            string METHOD_NAME = "BindControls";
            try
            {
                // BeginInit and EndInit bracket the rebind so the grid applies the new source and
                // column settings together.
                this.grdDetails.BeginInit();
                this.grdDetails.DataBindings.Clear();
                this.grdDetails.AllowCellNavigation = false;
                this.grdDetails.DataSource = this.dsInventoryBottle.Tables[0];

                // Grid column i gets columnInfo entry i; the loop needs the bound table to have at
                // least columnInfo.Length (nine) columns, or indexing Columns fails.
                for (int i = 0; i < this.columnInfo.Length; i++)
                {
                    this.grdDetails.Columns[i].Visible = this.columnInfo[i].columnVisible;
                    this.grdDetails.Columns[i].Title = this.columnInfo[i].columnLabel;
                    this.grdDetails.Columns[i].VisibleIndex = this.columnInfo[i].columnDisplayIndex;
                }

                this.grdDetails.EndInit();
                // Widths are applied after EndInit, from the width percents in columnInfo.
                Grid.ResizeGridColumns(this.columnInfo, this.grdDetails);
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }
        #endregion
        /// <summary>
        /// Calculates the Primary, Secondary, and/or Third doses based on Dose Type ID and Dose Type Amount
        /// </summary>
        /// <param name="piDoseTypeId"></param>
        /// <param name="pdDoseAmount"></param>

        private void CalculateSplitInventoryAmounts(int piDoseTypeId, double pdDoseAmount)
        {
            string METHOD_NAME = "CalculateSplitInventoryAmounts";
            try
            {
                // The control is cleared first, so an invalid dose type or an amount of zero or
                // less leaves it empty rather than showing the previous breakdown.
                ctrlSplitInventoryBreakdown.Clear();

                if (piDoseTypeId <= 0 || pdDoseAmount <= 0)
                {
                    return;
                }
                //have to refresh the BulkBottleCollection because the Site may have switched before trying to break out the mgs.
                Task<BulkBottleInfoCollection> task = Task.Run(() =>
                    BulkBottleInfoServiceWrapper.GetBulkBottleCollection(MainSDIForm.appObject.MachineName)
                 );
                // bcCollection is shared: the validation and pump code read the collection stored
                // here.
                bcCollection = task.Result;

                // The third argument sits where AddSingleDose passes its inventory unit type id;
                // this call passes 1. Convert.ToInt16 limits the drug type id to 32767 and throws
                // OverflowException above it.
                moSplitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(pdDoseAmount, piDoseTypeId, 1, (int)Convert.ToInt16(this.cboDrugType.SelectedValue), bcCollection,Convert.ToInt32(this.cboSiteFilter.SelectedValue));

                // The control takes the new breakdown; ValidateAddUnitsFromBulk later reads it
                // back from SplitInventoryObject, including any changes the user makes there.
                ctrlSplitInventoryBreakdown.SplitInventoryObject = moSplitInventory;
                // SplitInventoryChanged is an empty handler; TotalAmountChanged copies a total
                // edited in the control back into txtTotalamount.
                ctrlSplitInventoryBreakdown.SplitInventoryBreakdown += new Solsalio.Controls.SplitInventoryBreakdownCtrl.SplitInventoryBreakdown_Changed(SplitInventoryChanged);
                ctrlSplitInventoryBreakdown.OnTotalDoseAmountChange += new Solsalio.Controls.SplitInventoryBreakdownCtrl.TotalDoseAmountChange(TotalAmountChanged);
                // The control gets the same bottle collection, site and dose type collection used
                // for the calculation above, plus the main form.
                ctrlSplitInventoryBreakdown.BulkBottleCollection = bcCollection;
                ctrlSplitInventoryBreakdown.SiteID = Convert.ToInt32(this.cboSiteFilter.SelectedValue);
                ctrlSplitInventoryBreakdown.MainSDIForm = (Tortara.Framework.Forms.SdiForm)MainSDIForm;
                ctrlSplitInventoryBreakdown.DoseTypeCollection = MainSDIForm.doseTypeCollection;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }

        }
        /// <summary>
        /// Does nothing; changes made in the breakdown control are read directly from its
        /// SplitInventoryObject during validation.
        /// </summary>
        private void SplitInventoryChanged() { }

        /// <summary>
        /// OnTotalAmountChange event method.  Sets the txtTotalAmount text box 
        /// based on the amount in the split inventory breakdwon control.
        /// </summary>
        /// <param name="pdblTotalAmount">The total amount.</param>
        private void TotalAmountChanged(double pdblTotalAmount)
        {
            string METHOD_NAME = "TotalAmountChanged";
            try
            {
                // bLoading suppresses the split recalculation in txtTotalamount_TextChanged, which
                // would otherwise clear and rebuild the breakdown the user just edited;
                // CalculateTotalMgsAdded still runs, because it comes before the bLoading check
                // there.
                bLoading = true;
                this.txtTotalamount.Text = pdblTotalAmount.ToString();
                bLoading = false;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }
        /// <summary>
        /// Shows units times per-unit amount in lblTotalAddedValue; e.g. 10 units at 2.5 gives 25.
        /// Empty or unparsable entries count as 0, so a blank field shows 0.
        /// </summary>
        private void CalculateTotalMgsAdded()
        {
            string METHOD_NAME = "CalculateTotalMgsAdded";
            try
            {
                double pdTotalMgs;
                int pdUnitAmount;
                int.TryParse(this.txtNoOfUnits.Text, out pdUnitAmount);
                //if int.TryParse fails, it assigns zero.

                double pdDoseUnits;
                double.TryParse(this.txtTotalamount.Text, out pdDoseUnits);
                //if double.TryParse fails, it assigns zero.

                pdTotalMgs = (pdUnitAmount * pdDoseUnits);
                // ToString follows the current culture, so the decimal separator shown depends on
                // the machine's settings.
                this.lblTotalAddedValue.Text = pdTotalMgs.ToString();

            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        #region Control Events and methods
        private void txtNoOfUnits_TextChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "txtNoOfUnits_TextChanged";
            try
            {
                // The unit count only changes the displayed total; the split breakdown does not
                // depend on it, so it is not rebuilt here.
                this.CalculateTotalMgsAdded();
            }

            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
        }

        private void txtTotalamount_TextChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "txtTotalamount_TextChanged";
            try
            {
                // The total label updates even while bLoading is set; only the breakdown rebuild
                // is skipped.
                this.CalculateTotalMgsAdded();
                //Re-calculate the inventory amounts and update the display
                if (!bLoading)
                {
                    double piTotalAmount;
                    // Convert.ToInt16 turns a null SelectedValue into 0, and a failed parse leaves
                    // the amount 0; either way CalculateSplitInventoryAmounts just clears the
                    // breakdown.
                    int piDoseTypeId = Convert.ToInt16(this.cboDoseType.SelectedValue);
                    double.TryParse(this.txtTotalamount.Text, out piTotalAmount);
                    this.CalculateSplitInventoryAmounts(piDoseTypeId, piTotalAmount);
                }

            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
        }
        /// <summary>
        /// event method for btnSearchPatient.  Displays a PatientSearch object and bind the selected value to txtPatientId
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">The event arguments</param>
        private void btnSearchPatient_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnSearchPatient_Click";
            int liPatientSelected = 0;
            try
            {
                PatientSearch loPatientSearch = new PatientSearch(this.SdiParent);
                // The search dialog returns the chosen person id; the code treats values above 0
                // as a selection.
                liPatientSelected = loPatientSearch.Display();

                // miPatientID is overwritten even when nothing was chosen, but both add paths
                // resolve it again from txtPatientId, so the text box is what counts when saving.
                miPatientID = liPatientSelected;
                if (liPatientSelected > 0)
                {
                    long personId = long.Parse(liPatientSelected.ToString());
                    // The box shows the client display id, not the internal person id.
                    string displayId = Solsalio.Common.Common.GetClientDisplayId(SdiParent.Server, personId);
                    this.txtPatientId.Text = displayId.ToString();
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
        }
        #endregion
        #region Pump Method 

        private void btnAddfromPump_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnAddfromPump_Click";
            
                // The expiration date travels to PumpDoses as text captured before validation and
                // is turned back into a DateTime there with Convert.ToDateTime under the current
                // culture.
                string psExpirationDate = this.dteExpirationDate.Value.ToString();
                try
                {
                    // Validation checks the required fields in pnlDetails and may open bottles or
                    // choose split bottles before anything is pumped.
                    if (ValidateAddUnitsFromBulk(pnlDetails))
                    {

                        if (txtPatientId.Text != "")
                        {
                            // The typed display id is turned into the internal client id; unlike
                            // SaveUnitInventory, a result of 0 is passed on without a prompt.
                            miPatientID = (int)Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtPatientId.Text);
                        }
                        else
                        {
                            // No patient text means the units are not assigned to a patient.
                            miPatientID = 0;
                        }
                        // The wait cursor is reset in the finally block whatever PumpDoses does.
                        this.Cursor = Cursors.WaitCursor;

                        // Parsing is expected to succeed because validation has already required
                        // both fields and rejected values of zero or less.
                        this.PumpDoses(double.Parse(this.txtTotalamount.Text), int.Parse(this.txtNoOfUnits.Text), Convert.ToInt32(this.cboDoseType.SelectedValue), miPatientID, psExpirationDate);
                        // The main form's open bottle collection is rebuilt and its
                        // inventory-changed notification raised after every pump attempt that
                        // passed validation, even when PumpDoses saved nothing.
                        MainSDIForm.openBottleCollection.Clear();
                        MainSDIForm.LoadOpenBottleCollection("");
                        MainSDIForm.OnInventoryChanged();
                    }
                }
                catch (TortaraException err)
                {
                    err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                    Error.Show(err);
                }
                catch (Microsoft.Data.SqlClient.SqlException err)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
                }
                catch (Exception err)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            
        }


        private void PumpDoses(double pdblTotalAmt, int piNoofUnits, int piDoseType, int piPatientId, string psExpirationDate)
        {
            string METHOD_NAME = "PumpDoses";
            int piUnitTypeId;
            int piDrugTypeId;
            int liCnt;
            DateTime ldtDoseDate;
            // Overwritten for each unit in the loop below.
            DateTime lboEndDate = MainSDIForm.CurrentDate;
            // Created outside the try so the finally block can dispose it on every path.
            PumpDispense loPumpDispense = new PumpDispense("Add Units From Bulk");
            try
            {
                // A fresh collection for each call; AddSingleDose appends to it, so it must exist
                // before the loop.
                moSingleDoseCollection = new SingleDoseCollection();
                piUnitTypeId = Convert.ToInt32(this.cboUnitInventoryType.SelectedValue);
                piDrugTypeId = Convert.ToInt32(this.cboDrugType.SelectedValue);         

            
                // All doses are dated on the form's current date; only the take-on date moves.
                ldtDoseDate = MainSDIForm.CurrentDate;
                // One dose per unit: liCnt is both the dose number and the day offset, so 3 units
                // give doses 1, 2 and 3 with take-on dates one, two and three days after the dose
                // date.
                for (liCnt = 1; liCnt <= piNoofUnits; liCnt++)
                {
                    //max 3 days before released at start up. There's no drugs attached to this record.
                    lboEndDate = ldtDoseDate.AddDays(liCnt);
                    // Each dose gets the full per-unit amount, inventory unit type 1, the patient
                    // id and the current user, with no phase, no returns, no splits and not voided
                    // or skipped.
                    AddSingleDose(pdblTotalAmt, piDrugTypeId, piDoseType, 1, piPatientId, liCnt, ldtDoseDate.ToShortDateString(), lboEndDate.ToShortDateString(), false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                }

                // With zero units nothing is pumped and nothing is saved.
                if (moSingleDoseCollection.Count > 0)
                {
                    PumpInfo loPumpInfo = new PumpInfo(MainSDIForm.Server);
                    // The pump is looked up for the selected drug and dose type; an empty PumpName
                    // means none is set up, and the method then ends without pumping or saving
                    // anything.
                    loPumpInfo.RetrieveById(piDrugTypeId, piDoseType,MainSDIForm.appObject.Preferences);

                    if (loPumpInfo.PumpName != "")
                    {
                        BulkBottleInfoCollection boSourceBottleCollection = new BulkBottleInfoCollection();
                        // Pump sources are the bottles in bcCollection with DoseTypeId 2 and the
                        // selected drug type.
                        foreach (BulkBottleInfo loBottle in this.bcCollection)
                        {
                            if (loBottle.DoseTypeId == 2 && Convert.ToInt32(this.cboDrugType.SelectedValue) == loBottle.DrugTypeId)
                            {
                                boSourceBottleCollection.Add(loBottle);
                            }
                        }
                        //if splits exist on new inventory, add it to the source collection (fix for PCC 1801).
                        if (this.mlPrimarySplitBottleId > 0)
                        {
                            // mlPrimarySplitBottleId comes either from ValidateAddUnitsFromBulk or
                            // from an earlier pump run below; its bottle is fetched and added as a
                            // further source.
                            BulkBottleInfo loSourceBottle = Task.Run(() =>
                                BulkBottleInfoServiceWrapper.GetBottleInfo(this.mlPrimarySplitBottleId)
                             ).Result;
                            boSourceBottleCollection.Add(loSourceBottle);

                        }

                        // When the validation preference is on and the user fails or cancels it,
                        // nothing is pumped or saved.
                        if (ValidateByUser())
                        {
                            //Pump
                            if (loPumpDispense.Display(loPumpInfo, moSingleDoseCollection, true, false, this.SdiParent, boSourceBottleCollection, false, 0) != DialogResult.OK)
                            {
                                // A result other than OK skips the database save entirely.
                                MessageBox.Show("No doses were taken out of inventory. If you dispensed doses you will need to pour them back into the bulk bottle for accurate inventory counts.", "Application Error");
                            }
                            else
                            {
                                this.MainSDIForm.LoadOpenBottleCollection("");
                                //if there's pump doses exist but all sources aren't used, then use the second source for the next additional inventory
                                if (boSourceBottleCollection.Count == 1 && loPumpDispense.SourceBottleCollection.Count > 1)
                                {
                                    // Takes the second entry of the dispense's source collection:
                                    // with one source passed in and two returned, its id becomes
                                    // the primary split bottle, which the check above adds as a
                                    // source on the next run and BuildSourceInfoString writes as
                                    // the split id.
                                    this.mlPrimarySplitBottleId = loPumpDispense.SourceBottleCollection[1].Id;
                                    this.mbNeedPrimarySplitBulkBottle = true;
                                }

                                // Built after the pump so it includes a split bottle id recorded
                                // just above.
                                string lsSourceInfo = BuildSourceInfoString(moSplitInventory, this.mlPrimarySplitBottleId, this.mlSecondarySplitBottleId, this.mlThirdSplitBottleId);

                                DateTime expirationDate = Convert.ToDateTime(psExpirationDate.ToString());

                                int piNumOfUnits = int.Parse(this.txtNoOfUnits.Text);
                                double piTotalAmount = double.Parse(this.txtTotalamount.Text);
                                var siteID = cboSiteFilter.SelectedValue;

                                // Records the transfer; the drug and dose type come from the combo
                                // and the caller rather than from moSplitInventory as in
                                // SaveUnitInventory. Output values are read back by their
                                // ParameterId positions.
                                NetSqlParameterCollection lprmParameterCollection = Task.Run(() =>
                                    RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_transfer_bulk_to_new_unit_p", siteID, (short)2, piDrugTypeId, piDoseType, lsSourceInfo, piNumOfUnits, piTotalAmount, miPatientID, expirationDate, MainSDIForm.CurrentDate, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName, "", 0, 0, "")
                                ).Result;
                               

                                //Store the original validation info
                                Task<DataSet> taskInv = Task.Run(() =>
                                    RemoteDataAccessServiceWrapper.GetData("update_common_validation_log_values_p", false, 4, Convert.ToInt32(lprmParameterCollection[(int)Tortara.Framework.WebAPI.Core.Shared.Structures.ParameterId.OutParameterId_InvTransferLogId].Value), MainSDIForm.appObject.UserID)
                                );
                                // The validation log update runs before the transfer result is
                                // checked and uses the log id the procedure returned; the returned
                                // DataSet is only disposed.
                                using (taskInv.Result)
                                {
                                    /* nothing to do here, just clean up */
                                }

                                // A negative transfer result means the save failed; on success the
                                // grid is reloaded and the patient id reset, while the entry
                                // fields keep their values.
                                if (int.Parse(lprmParameterCollection[(int)Tortara.Framework.WebAPI.Core.Shared.Structures.ParameterId.OutParameterId_InvTransferBulkToUnit].Value.ToString()) < 0)
                                {
                                    MessageBox.Show("Unit Inventory Save failed. Please close this form and try again.");
                                }
                                else
                                {
                                    this.RetrieveBottles();
                                    this.miPatientID = 0;
                                }
                            }
                        }
                    }
                }

            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            finally
            {
                loPumpDispense.Dispose();
            }

        }

        /// <summary>
        /// Creates a single dose object adds it to the moSingleDoseCollection , which is used later to pump to take out inventory
        /// </summary>
        private void AddSingleDose(double pdDoseAmount, int piDrugTypeId, int piDoseTypeId, int piInvUnitTypeId, int piPatientId, int piDoseNumber, string dteDoseDate, string dteTakeOnDate, bool pbVoid, string psCurrentPhase, int psDosedBy, bool pbSpecialTakeout, int piDosesReturned, int piEmptiesReturned, bool pbHasSplits, bool pbSkipDose)
        {
            string METHOD_NAME = "AddSingleDose()";
            SingleDose loSingleDose = new SingleDose();


            SplitInventory loSplitInventory = new SplitInventory(Convert.ToInt32(this.cboSiteFilter.SelectedValue));
            Solsalio.Remote.Shared.Inventory.SplitInventoryCollection loSplitInventoryCollection = new Solsalio.Remote.Shared.Inventory.SplitInventoryCollection();

            try
            {
                // Each dose gets its own breakdown, computed against the main form's open bottle
                // collection rather than bcCollection.
                loSplitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(pdDoseAmount, piDoseTypeId, piInvUnitTypeId, piDrugTypeId, MainSDIForm.openBottleCollection,Convert.ToInt32(this.cboSiteFilter.SelectedValue));
                loSingleDose.PatientID = piPatientId;
                loSingleDose.DoseNumber = piDoseNumber;
                // The dates arrive as short date strings and are parsed back, so both land at
                // midnight of their day.
                loSingleDose.DoseDate = Convert.ToDateTime(dteDoseDate);
                loSingleDose.TakeOnDate = Convert.ToDateTime(dteTakeOnDate);
                loSingleDose.DosedBy = Convert.ToInt32(psDosedBy);
                loSingleDose.InventoryUnitTypeId = piInvUnitTypeId;
                loSingleDose.DrugTypeId = piDrugTypeId;
                loSingleDose.PrimaryDoseTypeId = piDoseTypeId;
                loSingleDose.Void = pbVoid;
                loSingleDose.CurrentPhase = psCurrentPhase;
                loSingleDose.SpecialTakeout = pbSpecialTakeout;
                loSingleDose.DosesReturned = piDosesReturned;
                loSingleDose.EmptiesReturned = piEmptiesReturned;
                loSingleDose.SkipDose = pbSkipDose;
                loSingleDose.SplitDose = pbHasSplits;
                loSingleDose.DoseAmount = pdDoseAmount;


                // The dose carries a one-entry split collection holding that breakdown.
                loSplitInventoryCollection.Add(loSplitInventory);

                loSingleDose.splitInventoryCollection = loSplitInventoryCollection;
                // Requires moSingleDoseCollection to have been created by PumpDoses before this
                // call.
                moSingleDoseCollection.AddNew(loSingleDose);
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        #endregion
        #region Inventory Label Methods

        private void btnInventoryLabels_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnInventoryLabels_Click";

            try
            {
                LabelPreparation loLabelPrep = new LabelPreparation((Tortara.Framework.Forms.SdiForm)MainSDIForm);


                //Initialize a new LabelPrinter object:
                moLabelPrinter = new LabelPrinter(this.MainSDIForm.Server);
                // moLabelPrinter is rebuilt on every click and then filled from the preferences
                // for inventory labels.
                moLabelPrinter.ServerName = MainSDIForm.appObject.Server;
                //Retrieve all of the printing data from main preferences.
                moLabelPrinter.Retrieve(MethEnumerators.LabelOptions.enuInventoryLabels, moLabelPrinter);

                // A ReportId of 0 means no inventory label type is set in preferences; control
                // then falls through to the configuration message below.
                if (moLabelPrinter.ReportId != 0)
                {
                    //Verify a value in required boxes before printing
                    if (this.txtNoOfUnits.Text != "" && this.txtTotalamount.Text != "")
                    {
                        string enterpriseName = MainSDIForm.appObject.Preferences.GetPreference((int)MethEnumerators.Preferences.Enterprise);
                        // Units, per-unit amount, dose type and drug type are read straight from
                        // the controls, so a value Convert cannot parse throws and is shown
                        // through Error.Show. Both date arguments are today's date, and a missing
                        // Enterprise preference is sent as an empty string.
                        loLabelPrep.PrintLabels(moLabelPrinter, 1, MethEnumerators.LabelOptions.enuInventoryLabels, MethEnumerators.LabelSelection.enuIndividual,
                                                                                        MainSDIForm.appObject.UserID, Tortara.Framework.Common.Forms.CommonMethods.GetUserSiteID(MainSDIForm.appObject),
                                                                                        MainSDIForm.appObject.MachineName, "INVENTORY_TOTALS_LABEL", DateTime.Today.ToString(), DateTime.Today.ToString(),
                                                                                        false, Convert.ToInt32(this.txtNoOfUnits.Text), Convert.ToDouble(this.txtTotalamount.Text), 1, 0, Convert.ToInt32(this.cboDoseType.SelectedValue),
                                                                                        Convert.ToInt32(this.cboDrugType.SelectedValue), enterpriseName != null ? enterpriseName : "", "", false, null, true, "",
                                                                                        "", false, MainSDIForm.appObject.Preferences.GetBoolPreference("PrintDispenseDateLabel"), true, "");

                        // Returning here keeps the not-configured message from also appearing.
                        return;
                    }
                    else
                    {
                        MessageBox.Show("You must enter valid values in the Number of Units being Added and/or Total Amount per Unit field(s) in order to print Inventory Labels.", "Missing Required Values", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }


                // Reached only when ReportId is 0.
                System.Text.StringBuilder loMsg = new System.Text.StringBuilder();
                loMsg.Append("An Inventory Label Type has not been selected for use at your facility in Main Preferences - Label Preferences - Inventory Labels.").AppendLine().AppendLine();
                loMsg.Append("This preference setting must be configured in order to print Inventory Labels.  If you cannot access this setting, please contact your System Administrator.").AppendLine();
                MessageBox.Show(loMsg.ToString(), "Inventory Label Type not Configured", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
        }
        #endregion

        /// <summary>
        /// Saves the unit inventory entered by hand and refreshes the open bottles
        /// </summary>
        private void btnAddbyHand_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnAddbyHand_Click";
            try
            {
                // SaveUnitInventory does its own validation and may return without saving.
                this.SaveUnitInventory();
                // The open bottle collection is rebuilt and the change notification raised after
                // every click, whether or not anything was saved.
                MainSDIForm.openBottleCollection.Clear();
                MainSDIForm.LoadOpenBottleCollection("");
                MainSDIForm.OnInventoryChanged();
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
        }

        #region CALCULATION Methods
        /// <summary>
        /// Builds a string that describes where doses come from. String is passed in to stored procedure.
        /// </summary>
        /// <param name="poSplitInventory"></param>
        /// <param name="plPrimarySplitBottleId"></param>
        /// <param name="plSecondarySplitBottleId"></param>
        /// <param name="plThirdSplitBottleId"></param>
        /// <returns></returns>
        private string BuildSourceInfoString(SplitInventory poSplitInventory, long plPrimarySplitBottleId, long plSecondarySplitBottleId, long plThirdSplitBottleId)
        {
            string METHOD_NAME = "BuildSourceInfoString";
            try
            {
                // Builds entries of the form bottle-amount, or bottle,splitBottle-amount when a
                // split bottle was chosen, joined by semicolons. For example primary bottle 101
                // with split 205 at 60 and secondary bottle 150 at 20 gives 101,205-60;150-20;
                // with no qualifying part the result is empty.
                string lsRetString = "";

                // A part is written only when both its amount and its source bottle id are above
                // zero. The checks read poSplitInventory while the text reads
                // this.moSplitInventory; both callers pass moSplitInventory, so they agree.
                if (poSplitInventory.PrimaryAmount > 0 && poSplitInventory.PrimarySourceBulkBottleId > 0)
                {
                    if (plPrimarySplitBottleId > 0)
                    {
                        // Amounts use the default ToString, so the decimal separator follows the
                        // current culture.
                        lsRetString = this.moSplitInventory.PrimarySourceBulkBottleId.ToString() + "," + plPrimarySplitBottleId.ToString() + "-" + this.moSplitInventory.PrimaryAmount.ToString();
                    }
                    else
                    {
                        lsRetString = this.moSplitInventory.PrimarySourceBulkBottleId.ToString() + "-" + this.moSplitInventory.PrimaryAmount.ToString();
                    }
                }
                if (poSplitInventory.SecondaryAmount > 0 && poSplitInventory.SecondarySourceBulkBottleId > 0)
                {
                    // The separator is added only when an earlier part was written, so the string
                    // never starts with a semicolon.
                    if (lsRetString.Length > 0)
                    {
                        lsRetString += ";";
                    }
                    if (plSecondarySplitBottleId > 0)
                    {
                        lsRetString = lsRetString + this.moSplitInventory.SecondarySourceBulkBottleId.ToString() + "," + plSecondarySplitBottleId.ToString() + "-" + this.moSplitInventory.SecondaryAmount.ToString();
                    }
                    else
                    {
                        lsRetString = lsRetString + this.moSplitInventory.SecondarySourceBulkBottleId.ToString() + "-" + this.moSplitInventory.SecondaryAmount.ToString();
                    }
                }
                if (poSplitInventory.ThirdAmount > 0 && poSplitInventory.ThirdSourceBulkBottleId > 0)
                {
                    if (lsRetString.Length > 0)
                    {
                        lsRetString += ";";
                    }
                    if (plThirdSplitBottleId > 0)
                    {
                        lsRetString = lsRetString + this.moSplitInventory.ThirdSourceBulkBottleId.ToString() + "," + plThirdSplitBottleId.ToString() + "-" + this.moSplitInventory.ThirdAmount.ToString();
                    }
                    else
                    {
                        lsRetString = lsRetString + this.moSplitInventory.ThirdSourceBulkBottleId.ToString() + "-" + this.moSplitInventory.ThirdAmount.ToString();
                    }
                }
                return lsRetString;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        private void SaveUnitInventory()
        {
            string METHOD_NAME = "SaveUnitInventory";
            try
            {

                // Nothing is saved unless validation passes; validation may open bottles and set
                // the split bottle ids used next.
                if (ValidateAddUnitsFromBulk(pnlDetails))
                {
                    // Built only after validation because validation can set source bottle ids on
                    // moSplitInventory and the split bottle fields.
                    string lsSourceInfo = BuildSourceInfoString(moSplitInventory, this.mlPrimarySplitBottleId, this.mlSecondarySplitBottleId, this.mlThirdSplitBottleId);

                    if (this.txtPatientId.Text != "")
                    {
                        // Only active clients are accepted; a result of 0 stops the save with a
                        // message, before the wait cursor is set.
                        this.miPatientID = Convert.ToInt32(Solsalio.Common.Common.GetActiveClientIdActual(this.MainSDIForm.Server, this.txtPatientId.Text, false));
                        if (miPatientID == 0)
                        {
                            MessageBox.Show("Please Enter a valid Patient ID and try again", "Invalid Patient ID");
                            return;
                        }
                    }
                    this.Cursor = Cursors.WaitCursor;

                    // With the validation preference on, a failed or cancelled check ends the save
                    // without a message.
                    if (ValidateByUser())
                    {

                        DateTime expirationDate = this.dteExpirationDate.Value;
                        int numOfUnits = int.Parse(this.txtNoOfUnits.Text);
                        double totalAmount = double.Parse(this.txtTotalamount.Text);
                        var siteID = cboSiteFilter.SelectedValue;

                        // Drug and dose type come from moSplitInventory, so a primary dose type
                        // changed in the breakdown and confirmed during validation is the one
                        // saved.
                        NetSqlParameterCollection lprmParameterCollection = Task.Run(() =>
                            RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_transfer_bulk_to_new_unit_p", siteID, (short)2, moSplitInventory.DrugTypeId, this.moSplitInventory.PrimaryDoseTypeId, lsSourceInfo, numOfUnits, totalAmount, miPatientID, expirationDate, base.MainSDIForm.CurrentDate, base.MainSDIForm.appObject.UserID, base.MainSDIForm.appObject.MachineName, "", 0, 0, "")
                        ).Result;

                        //Store the original validation info
                        Task<DataSet> taskInv = Task.Run(() =>
                                    RemoteDataAccessServiceWrapper.GetData("update_common_validation_log_values_p", false, 4, Convert.ToInt32(lprmParameterCollection[(int)Tortara.Framework.WebAPI.Core.Shared.Structures.ParameterId.OutParameterId_InvTransferLogId].Value), this.MainSDIForm.appObject.UserID)
                                );
                        // Disposing the returned DataSet is all that happens with it.
                        using (taskInv.Result)
                        {
                            /* nothing to do here, just clean up */
                        }

                        // A negative result from the transfer procedure means failure; on success
                        // the grid is reloaded, the form cleared and the patient id reset.
                        if (int.Parse(lprmParameterCollection[(int)Tortara.Framework.WebAPI.Core.Shared.Structures.ParameterId.OutParameterId_InvTransferBulkToUnit].Value.ToString()) < 0)
                        {
                            MessageBox.Show("Unit Inventory Save failed. Please close this form and try again.");
                        }
                        else
                        {
                            this.RetrieveBottles();
                            this.Clear();
                            this.miPatientID = 0;

                        }
                    }
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }

            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears all necessary values on the form
        /// </summary>
        private void Clear()
        {
            string METHOD_NAME = "Clear";
            try
            {
                // Forgets the split bottle choices so the next save does not reuse bottles picked
                // for earlier entries.
                this.mbNeedPrimarySplitBulkBottle = this.mbNeedSecondarySplitBulkBottle = this.mbNeedThirdSplitBulkBottle = false;
                this.mlPrimarySplitBottleId = this.mlSecondarySplitBottleId = this.mlThirdSplitBottleId = 0;
                // The right-most assignment runs first, so the label is blanked before the text
                // boxes; blanking txtTotalamount then fires its TextChanged handler, which writes
                // 0 back into the label and, with bLoading off, clears the breakdown control. The
                // label therefore ends as 0 when either box held text.
                this.txtNoOfUnits.Text = this.txtTotalamount.Text = this.lblTotalAddedValue.Text = this.txtPatientId.Text = "";
                this.chkInclueRxNumber.CheckState = CheckState.Unchecked;
                // Leaves the cursor in the units field, ready for the next entry.
                this.txtNoOfUnits.Focus();

            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        /// <summary>
        /// Validate if client has enough drugs to add inventory units.
        /// Will take out from open bottles first. If not enough mgs in open bottles.
        /// Will open another bottle and take out from it. Fail besides that.
        /// </summary>
        /// <param name="pControl"></param>
        /// <returns></returns>
        private bool ValidateAddUnitsFromBulk(Control pControl)
        {
            string METHOD_NAME = "ValidateAddUnitsFromBulk";
            try
            {
                double pdTotalMgs = 0;
                BulkBottleInfo loBulkBottleInfo = null;
                double pdAmtNeeded = 0;
                long plNewBottleId = 0;
                bool blRequiredFieldFlag = false;


                // Labels are reset before ResetLabel marks empty required fields in Firebrick and
                // reports whether any were found; lblRequired shows only in that case.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pControl, Color.Empty);
                lblRequired.Visible = false;

                blRequiredFieldFlag = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(pControl, Color.Firebrick);

                lblRequired.Visible = blRequiredFieldFlag;
                if (blRequiredFieldFlag)
                {
                    MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
                    return false;
                }
                // The required check above guarantees text here; any amount of zero or less stops
                // validation.
                if (Convert.ToDouble(this.txtTotalamount.Text) <= 0)
                {
                    MessageBox.Show("Units must contain more than 0mgs. Please change the unit amount.", "Validation Failed!");
                    return false;
                }
                // From here on moSplitInventory is the breakdown held by the control, including
                // any user override, and the rest of validation and the save read it.
                this.moSplitInventory = (SplitInventory)this.ctrlSplitInventoryBreakdown.SplitInventoryObject;

                //If the primary dose type doesn't have a valid bulk bottle to get mgs from,
                //automatically open the dose type selection form (as it would for any other drug type).
                if (moSplitInventory.PrimaryDoseTypeId > 0 && moSplitInventory.PrimarySourceBulkBottleId <= 0 && moSplitInventory.PrimaryAmount > 0)
                {
                    // Yes leads to the bottle picker for the primary dose type; No, a cancelled
                    // picker or a bottle id of 0 fails validation.
                    if (MessageBox.Show("The Primary Dose Type does not have a bulk bottle opened. You cannot create unit inventory from this Drug Type/Dose Type combination without first opening a bulk bottle. Would you like to open a bulk bottle?", "Primary Dose Type", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        InventorySelectBottle loInventorySelectBottle = new InventorySelectBottle();
                        // The amount-needed argument is 0 here, unlike the capacity prompts
                        // further down, which pass the shortfall.
                        DialogResult loDialogResult = loInventorySelectBottle.Display(this.MainSDIForm, (long)MethEnumerators.InventoryBottleFilter.All, long.Parse(this.cboDrugType.SelectedValue.ToString()), this.moSplitInventory.PrimaryDoseTypeId, "Inventory Select Bottle", false, true, 0,Convert.ToInt32(this.cboSiteFilter.SelectedValue));
                        plNewBottleId = 0;

                        if (loDialogResult == DialogResult.OK)
                        {
                            plNewBottleId = loInventorySelectBottle.BottleId;
                        }

                        if (plNewBottleId > 0)
                        {
                            this.OpenBottle(long.Parse(this.cboDrugType.SelectedValue.ToString()), this.moSplitInventory.PrimaryDoseTypeId, plNewBottleId, "");
                            // OpenBottle can refuse or fail without throwing, so success is judged
                            // by whether the bottle now appears in the main form's open bottle
                            // collection.
                            if (!MainSDIForm.openBottleCollection.Contains((int)plNewBottleId))
                                return false;
                            // The opened bottle becomes the primary source, which
                            // BuildSourceInfoString writes first.
                            this.moSplitInventory.PrimarySourceBulkBottleId = plNewBottleId;
                        }
                        else 
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                /*** Additional validations for numbers 
                     --No zero amounts for the number of units or total amount fields 
                     --Unit Inventory cannot exist without these numbers
                 ***/
                if (this.txtTotalamount.Text != "" && double.Parse(this.txtTotalamount.Text) <= 0)
                {
                    MessageBox.Show("You can't add a zero or negative amount to the inventory. You must fill out a valid \'Number of Units\' and \'Total Amount per Unit\' before you can add to unit inventory.", "Invalid Amount");
                    return false;
                }
                // Zero or negative unit counts fail with the same message as a zero amount.
                if (this.txtNoOfUnits.Text != "" && int.Parse(this.txtNoOfUnits.Text) <= 0)
                {
                    MessageBox.Show("You can't add a zero or negative amount to the inventory. You must fill out a valid \'Number of Units\' and \'Total Amount per Unit\' before you can add to unit inventory.", "Invalid Number of Units");
                    return false;
                }
                //If the secondary dose type doesn't have a valid bulk bottle to get mgs from,
                //automatically open the dose type selection form (as it would for any other drug type).
                if (moSplitInventory.SecondaryDoseTypeId > 0 && moSplitInventory.SecondarySourceBulkBottleId <= 0 && moSplitInventory.SecondaryAmount > 0)
                {
                    // Same flow as the primary dose type, for the secondary part of the split.
                    if (MessageBox.Show("The Secondary Dose Type does not have a bulk bottle opened. You cannot create unit inventory from this Drug Type/Dose Type combination without first opening a bulk bottle. Would you like to open a bulk bottle?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        InventorySelectBottle loInventorySelectBottle = new InventorySelectBottle();
                        DialogResult loDialogResult = loInventorySelectBottle.Display(this.MainSDIForm, (long)MethEnumerators.InventoryBottleFilter.All, long.Parse(this.cboDrugType.SelectedValue.ToString()), this.moSplitInventory.SecondaryDoseTypeId, "Inventory Select Bottle", false, true, 0,Convert.ToInt32(this.cboSiteFilter.SelectedValue));
                        plNewBottleId = 0;

                        if (loDialogResult == DialogResult.OK)
                        {
                            plNewBottleId = loInventorySelectBottle.BottleId;
                        }

                        if (plNewBottleId > 0)
                        {
                            this.OpenBottle(long.Parse(this.cboDrugType.SelectedValue.ToString()), this.moSplitInventory.SecondaryDoseTypeId, plNewBottleId, "");
                            if (!MainSDIForm.openBottleCollection.Contains((int)plNewBottleId))
                                return false;
                            this.moSplitInventory.SecondarySourceBulkBottleId = plNewBottleId;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                //If the third dose type doesn't have a valid bulk bottle to get mgs from,
                //automatically open the dose type selection form (as it would for any other drug type).
                if (moSplitInventory.ThirdDoseTypeId > 0 && moSplitInventory.ThirdSourceBulkBottleId <= 0 && moSplitInventory.ThirdAmount > 0)
                {
                    // Same flow again, for the third part.
                    if (MessageBox.Show("The Third Dose Type does not have a bulk bottle opened. You cannot create unit inventory from this Drug Type/Dose Type combination without first opening a bulk bottle. Would you like to open a bulk bottle?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        InventorySelectBottle loInventorySelectBottle = new InventorySelectBottle();
                        DialogResult loDialogResult = loInventorySelectBottle.Display(this.MainSDIForm, (long)MethEnumerators.InventoryBottleFilter.All, long.Parse(this.cboDrugType.SelectedValue.ToString()), this.moSplitInventory.ThirdDoseTypeId, "Inventory Select Bottle", false, true, 0,Convert.ToInt32(this.cboSiteFilter.SelectedValue));
                        plNewBottleId = 0;

                        if (loDialogResult == DialogResult.OK)
                        {
                            plNewBottleId = loInventorySelectBottle.BottleId;
                        }

                        if (plNewBottleId > 0)
                        {
                            this.OpenBottle(long.Parse(this.cboDrugType.SelectedValue.ToString()), this.moSplitInventory.ThirdDoseTypeId, plNewBottleId, "");
                            if (!MainSDIForm.openBottleCollection.Contains((int)plNewBottleId))
                                return false;
                            this.moSplitInventory.ThirdSourceBulkBottleId = plNewBottleId;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                // A discrepancy flagged by the breakdown control stops validation until the user
                // corrects it there.
                if (this.ctrlSplitInventoryBreakdown.IsDiscrepant)
                {
                    MessageBox.Show("There is a discrepency between the Total Amount per Unit being added and the Split Inventory calculations. Please correct the problem and try again.", "Split Discrepency");
                    return false;
                }



                // Capacity check: total needed equals the per-unit primary amount times the units,
                // compared with the open bottle's CurrentAmount. E.g. 25 mg times 10 units is 250
                // against 180 in the bottle, leaving 70 short, and the user is offered a split
                // bottle for those 70.
                if (moSplitInventory.PrimaryDoseTypeId > 0 && moSplitInventory.PrimaryAmount > 0)
                {
                    pdTotalMgs = (moSplitInventory.PrimaryAmount * int.Parse(this.txtNoOfUnits.Text));

                    // The primary bottle must be in the main form's open bottle list; if it is not
                    // and the primary amount is nonzero, validation fails below.
                    if (MainSDIForm.openBottleCollection.Contains(this.moSplitInventory.PrimaryBulkBottleKey))
                    {
                        loBulkBottleInfo = this.bcCollection.GetBulkBottleInfo(this.moSplitInventory.UnitTypeId, this.moSplitInventory.DrugTypeId, this.moSplitInventory.PrimaryDoseTypeId,Convert.ToInt32(this.cboSiteFilter.SelectedValue));
                        // When no bulk bottle info matches the unit, drug and dose type at the
                        // site, no capacity check is made.
                        if (loBulkBottleInfo != null)
                        {
                            pdAmtNeeded = (pdTotalMgs - loBulkBottleInfo.CurrentAmount);
                            if (pdAmtNeeded > 0)
                            {
                                if (MessageBox.Show("The currently open " + this.cboDrugType.Text + " " + this.moSplitInventory.PrimaryDoseTypeDesc + " Bulk Bottle does not have enough medication to dispense the full amount of Unit Inventory you are attempting to create. You need " + pdAmtNeeded.ToString() + " mgs. more to create these inventory units. Would you like to select a secondary Bulk Bottle to handle the remaining amount of inventory needed?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    InventorySelectBottle loInventorySelectBottle = new InventorySelectBottle();
                                    // The shortfall is passed to the picker as the amount needed.
                                    DialogResult loDialogResult = loInventorySelectBottle.Display(this.MainSDIForm, (long)MethEnumerators.InventoryBottleFilter.All, long.Parse(this.cboDrugType.SelectedValue.ToString()), this.moSplitInventory.PrimaryDoseTypeId, "Inventory Select Bottle", false, true, pdAmtNeeded,Convert.ToInt32(this.cboSiteFilter.SelectedValue));
                                    plNewBottleId = 0;

                                    if (loDialogResult == DialogResult.OK)
                                    {
                                        plNewBottleId = loInventorySelectBottle.BottleId;
                                    }

                                    // The chosen bottle is kept as the primary split bottle and
                                    // written after the source bottle by BuildSourceInfoString;
                                    // cancelling clears both fields and fails validation.
                                    if (plNewBottleId > 0)
                                    {
                                        this.mbNeedPrimarySplitBulkBottle = true;
                                        this.mlPrimarySplitBottleId = plNewBottleId;
                                    }
                                    else
                                    {
                                        this.mbNeedPrimarySplitBulkBottle = false;
                                        this.mlPrimarySplitBottleId = 0;
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    else if (this.moSplitInventory.PrimaryAmount != 0)
                    {
                        MessageBox.Show("Bulk Bottle is not open. Please open the appropriate bottle and try again.", "Bulk Bottle Not Open");
                        return false;
                    }
                }

                // Unlike the primary check, the secondary and third checks run only when a source
                // bottle id is set, which the earlier prompts ensure for any nonzero amount.
                if (moSplitInventory.SecondaryDoseTypeId > 0 && moSplitInventory.SecondaryAmount > 0 && moSplitInventory.SecondarySourceBulkBottleId > 0)
                {
                    pdTotalMgs = (moSplitInventory.SecondaryAmount * int.Parse(this.txtNoOfUnits.Text));

                    if (MainSDIForm.openBottleCollection.Contains(this.moSplitInventory.SecondaryBulkBottleKey))
                    {
                        loBulkBottleInfo = this.bcCollection.GetBulkBottleInfo(this.moSplitInventory.UnitTypeId, this.moSplitInventory.DrugTypeId, this.moSplitInventory.SecondaryDoseTypeId,Convert.ToInt32(this.cboSiteFilter.SelectedValue));
                        if (loBulkBottleInfo != null)
                        {
                            pdAmtNeeded = (pdTotalMgs - loBulkBottleInfo.CurrentAmount);
                            if (pdAmtNeeded > 0)
                            {
                                if (MessageBox.Show("The currently open " + this.cboDrugType.Text + " " + this.moSplitInventory.SecondaryDoseTypeDesc + " Bulk Bottle does not have enough medication to dispense the full amount of Unit Inventory you are attempting to create. You need " + pdAmtNeeded.ToString() + " mgs. more to create these inventory units. Would you like to select a secondary Bulk Bottle to handle the remaining amount of inventory needed?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    InventorySelectBottle loInventorySelectBottle = new InventorySelectBottle();
                                    DialogResult loDialogResult = loInventorySelectBottle.Display(this.MainSDIForm, (long)MethEnumerators.InventoryBottleFilter.All, long.Parse(this.cboDrugType.SelectedValue.ToString()), this.moSplitInventory.SecondaryDoseTypeId, "Inventory Select Bottle", false, true, pdAmtNeeded,Convert.ToInt32(this.cboSiteFilter.SelectedValue));
                                    plNewBottleId = 0;

                                    if (loDialogResult == DialogResult.OK)
                                    {
                                        plNewBottleId = loInventorySelectBottle.BottleId;
                                    }

                                    if (plNewBottleId > 0)
                                    {
                                        this.mbNeedSecondarySplitBulkBottle = true;
                                        this.mlSecondarySplitBottleId = plNewBottleId;
                                    }
                                    else
                                    {
                                        this.mbNeedSecondarySplitBulkBottle = false;
                                        this.mlSecondarySplitBottleId = 0;
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }

                    }
                    else
                    {
                        MessageBox.Show("Bulk Bottle is not open. Please open the appropriate bottle and try again.", "Bulk Bottle Not Open");
                        return false;
                    }
                }

                // Same capacity check for the third part; a chosen bottle is kept in
                // mlThirdSplitBottleId.
                if (moSplitInventory.ThirdDoseTypeId > 0 && moSplitInventory.ThirdAmount > 0 && moSplitInventory.ThirdSourceBulkBottleId > 0)
                {
                    pdTotalMgs = (moSplitInventory.ThirdAmount * int.Parse(this.txtNoOfUnits.Text));

                    if (MainSDIForm.openBottleCollection.Contains(this.moSplitInventory.ThirdBulkBottleKey))
                    {
                        loBulkBottleInfo = this.bcCollection.GetBulkBottleInfo(this.moSplitInventory.UnitTypeId, this.moSplitInventory.DrugTypeId, this.moSplitInventory.ThirdDoseTypeId,Convert.ToInt32(this.cboSiteFilter.SelectedValue));
                        if (loBulkBottleInfo != null)
                        {
                            pdAmtNeeded = (pdTotalMgs - loBulkBottleInfo.CurrentAmount);
                            if (pdAmtNeeded > 0)
                            {
                                if (MessageBox.Show("The currently open " + this.cboDrugType.Text + " " + this.moSplitInventory.ThirdDoseTypeDesc + " Bulk Bottle does not have enough medication to dispense the full amount of Unit Inventory you are attempting to create. You need " + pdAmtNeeded.ToString() + " mgs. more to create these inventory units. Would you like to select a secondary Bulk Bottle to handle the remaining amount of inventory needed?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    InventorySelectBottle loInventorySelectBottle = new InventorySelectBottle();
                                    DialogResult loDialogResult = loInventorySelectBottle.Display(this.MainSDIForm, (long)MethEnumerators.InventoryBottleFilter.All, long.Parse(this.cboDrugType.SelectedValue.ToString()), this.moSplitInventory.ThirdDoseTypeId, "Inventory Select Bottle", false, true, pdAmtNeeded,Convert.ToInt32(this.cboSiteFilter.SelectedValue));
                                    plNewBottleId = 0;

                                    if (loDialogResult == DialogResult.OK)
                                    {
                                        plNewBottleId = loInventorySelectBottle.BottleId;
                                    }

                                    if (plNewBottleId > 0)
                                    {
                                        this.mbNeedThirdSplitBulkBottle = true;
                                        this.mlThirdSplitBottleId = plNewBottleId;
                                    }
                                    else
                                    {
                                        this.mbNeedThirdSplitBulkBottle = false;
                                        this.mlThirdSplitBottleId = 0;
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Bulk Bottle is not open. Please open the appropriate bottle and try again.", "Bulk Bottle Not Open");
                        return false;
                    }
                }


                // A user override in the breakdown can change the primary dose type; the user must
                // confirm, because the save then stores the units under moSplitInventory's dose
                // type rather than the combo's.
                if (moSplitInventory.PrimaryDoseTypeId != Convert.ToInt16(this.cboDoseType.SelectedValue.ToString()))
                {
                    if (MessageBox.Show("When you overrode the calculated split inventory for this dose, you changed the primary dose type to something different.  If you save this inventory, it will be stored under the new primary dose type seen in the 'Split Inventory Breakdown' section (" + this.lblTopDoseType.Text + ").  Are you sure you want to continue with adding this unit inventory?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return false;
                    }
                }


                // True only after every check passed; the split bottle fields may have been set
                // along the way.
                return true;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }
        /// <summary>
        /// Validate if is okay to open the bottle first. If there is already another bottle open 
        /// displays a message and quits before hitting the database. Then call standardized procedure
        /// to open bottle.
        /// </summary>
        /// <param name="plDrugTypeId"></param>
        /// <param name="plDoseTypeId"></param>

        public void OpenBottle(long plDrugTypeId, long plDoseTypeId, long plBulkBottleId, string psCommentText)
        {
            int site;
            string METHOD_NAME = "OpenBottle";
            try
            {

                // ValidateOpen refuses when this workstation already has a bottle open for the
                // same unit, drug and dose type at the site; it shows the details and nothing is
                // opened, and callers detect that through the open bottle collection.
                if (ValidateOpen(plDrugTypeId, plDoseTypeId))
                {

                    site = Convert.ToInt32(this.cboSiteFilter.SelectedValue);
                    // inv_open_bottle_p opens the bottle for the site, user and machine; the
                    // bottle id goes through ToString and Convert.ToInt32, which throws
                    // OverflowException for ids above int.MaxValue.
                    NetSqlParameterCollection lprmParameterCollection = Task.Run(() =>
                        RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_open_bottle_p", site, Convert.ToInt32(plBulkBottleId.ToString()), MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName, psCommentText, 0, 0)
                    ).Result;

                    // A negative output value means the open failed; only the message is shown, no
                    // exception.
                    if (Convert.ToInt32(lprmParameterCollection[(int)Tortara.Framework.WebAPI.Core.Shared.Structures.ParameterId.OutParameterId_InvOpenBottle].Value) < 0)
                    {
                        MessageBox.Show("Bottle Open Failed. Please close and open this form and try again.");
                    }
                    else
                    {
                        // On success the main form's open bottle list is rebuilt, which the
                        // Contains checks in validation rely on; bcCollection is not fetched again
                        // here.
                        this.MainSDIForm.openBottleCollection.Clear();
                        this.MainSDIForm.LoadOpenBottleCollection("");
                        this.MainSDIForm.OnInventoryChanged();
                    }
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }
        public bool ValidateOpen(long plDrugTypeId, long plDoseTypeId)
        {
            string METHOD_NAME = "ValidateOpen";
            try
            {
                BulkBottleInfo loBulkBottleInfo = null;

                // The lookup uses the hidden unit type combo plus the given drug and dose type and
                // the selected site; a match means a bottle is already open for that combination.
                loBulkBottleInfo = this.bcCollection.GetBulkBottleInfo(int.Parse(this.cboUnitInventoryType.SelectedValue.ToString()), int.Parse(plDrugTypeId.ToString()), int.Parse(plDoseTypeId.ToString()),Convert.ToInt32(this.cboSiteFilter.SelectedValue));
                if (loBulkBottleInfo != null)
                {
                    MessageBox.Show("This workstation already has a bottle opened for the Selected Inventory Type, Drug Type and Dose Type.\n\n" +
                        "Open Bottle Information\n" +
                        "-----------------------------\n" +
                        "Bulk Barcode #: " + loBulkBottleInfo.Id.ToString() +
                        "\nInventory Type: " + loBulkBottleInfo.UnitTypeDesc +
                        "\nDrug Type: " + loBulkBottleInfo.DrugTypeDesc +
                        "\nDose Type: " + loBulkBottleInfo.DoseTypeDesc + "" +
                        "\n\nPlease close this bottle before attempting to open a new bottle.", "Inventory Type Already Opened");
                    return false;
                }
                return true;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        /// <summary>
        /// While configuring a unit catagory based on the checkbox on the window calls a validation form
        /// after the check box is checked.
        /// </summary>
        /// <returns></returns>

        private bool ValidateByUser()
        {
            string methodName = "ValidateByUser";
            try
            {
                // With the RequireValidationOnUnitsAddition preference off, no dialog appears and
                // the addition is allowed.
                if (this.MainSDIForm.appObject.Preferences.GetBoolPreference("RequireValidationOnUnitsAddition"))
                {
                    // The using block disposes the validation form once its results have been
                    // read.
                    using (Solsalio.Common.Forms.BaseValidationForm validationForm = new Solsalio.Common.Forms.BaseValidationForm
                              ("Please Validate Unit Inventory Addition",
                              false, this.MainSDIForm.appObject.UserID,
                              this.MainSDIForm.appObject.UserDisplayID,
                               (Int16)MethEnumerators.InvTransferType.Add,
                              "", this.MainSDIForm.Server, (Tortara.Framework.Common.Forms.App)MainSDIForm.appObject, (short)MethEnumerators.SettingsApps.CLIENT, -1L))
                    {
                        // The dialog is modal; an OK result and a Success validation result are
                        // both needed, and anything else, including cancel, returns false.
                        DialogResult validationResult = validationForm.ShowDialog();
                        Tortara.Framework.Remote.Shared.Enumerators.ValidationResults verifyResult = validationForm.validationResult;
                        long nurseId = validationForm.ValidatedUserID;

                        if (validationResult == DialogResult.OK && verifyResult == Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Success)
                            return true;
                        else
                            return false;
                    }
                }
                return true;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, methodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, methodName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, methodName, err);
            }
        }
        #endregion
    }
}

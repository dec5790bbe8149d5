/*
 * Adds a typed amount of bulk medication to the unit inventory bottle selected in the detail grid,
 * either by recording it directly or after a pump dispense dialog. Each edit of the amount made
 * outside loading refetches the machine's bulk bottles and recalculates a split across up to three
 * dose types, which the breakdown control shows and lets the user edit. ValidateAddToUnits takes
 * the control's split, offers to open missing source bottles and to pull an extra bottle where one
 * runs short, and keeps those ids in fields. AddtoUnit and PumpDoses then encode the split with
 * BuildSourceInfoString and call inv_add_bulk_to_unit_p. Display must run first.
 */
using Solsalio.Client.Pump;
using Solsalio.Common.Forms;
using Solsalio.Controls;
using Solsalio.Integration;
using Solsalio.Remote.Shared.Inventory;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Bulk;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using System;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Utils.Collections;

namespace Solsalio.Client
{
    /// <summary>
    /// Form for adding bulk medication to an existing unit inventory bottle, either by hand or
    /// through a pump dispense. The selected detail grid row is the destination unit bottle. The
    /// amount is split across up to three dose types, and each part needs an open source bulk
    /// bottle.
    /// </summary>
    internal class InventoryAddtoExistingUnits : InventoryTotals, ISolsalioForm
    {
        /// <summary>
        /// Paired with each method's sMethodName in every catch block. A TortaraException gets the
        /// pair pushed onto its call stack and is rethrown, while SQL and other exceptions are
        /// wrapped in a new TortaraException carrying the pair. The event handlers pass the result
        /// to Error.Show instead of rethrowing, so a failure there ends in a message and does not
        /// propagate.
        /// </summary>
        private string CLASS_NAME = "InventoryAddtoExistingUnits";

        /// <summary>
        /// Designer-created controls. InitializeComponent marks both txtAmountToAdd and txtComments
        /// as Required, so ValidateAddToUnits rejects an add when either is empty. The amount box
        /// is set up with MinValue 0, MaxValue 10000, two decimal digits and AllowNegative false.
        /// </summary>
        private NLabel lblTotal;
        private NLabel lblComments;
        private NLabel lblmgs;
        private NNumericTextBox txtAmountToAdd;
        private NSimpleTextBox txtComments;
        /// <summary>
        /// Shows the split calculated by CalculateSplitInventoryAmounts and lets the user override
        /// it. ValidateAddToUnits reads its SplitInventoryObject back and checks IsDiscrepant, and
        /// the control can raise TotalAmountChanged to push a lower total into the amount box.
        /// </summary>
        private SplitInventoryBreakdownCtrl ctrlSplitInventoryBreakdown;
        private NButton btnAddbyHand;
        private NButton btnAddfromPump;

        private NLabel lblRequired;
        private NGroupBox nGroupBox1;
        /// <summary>
        /// Set by cm1_PositionChanged to the data row view at the current position. The add paths
        /// read their cells through grdDetail.DataRows[cm1.Position] instead.
        /// </summary>
        private DataRowView currentRowView1;
        /// <summary>
        /// The split in force for the next add. CalculateSplitInventoryAmounts computes it, and
        /// ValidateAddToUnits replaces it with the breakdown control's edited copy and fills in the
        /// ids of any newly opened source bottles. AddtoUnit and PumpDoses send its drug type,
        /// primary dose type and encoded sources to the server, and Clear sets it to null.
        /// </summary>
        private SplitInventory moSplitInventory;
        /// <summary>
        /// Each flag becomes true when a split bottle is pulled for its dose type. Clear, or a
        /// cancelled bottle selection, sets it back to false. The matching id field below holds the
        /// bottle itself.
        /// </summary>
        private bool mbNeedPrimarySplitBulkBottle;
        private bool mbNeedSecondarySplitBulkBottle;
        private bool mbNeedThirdSplitBulkBottle;
        /// <summary>
        /// The extra bulk bottle pulled for each dose type when its open bottle holds less than the
        /// split amount; 0 means none. ValidateAddToUnits sets these, and PumpDoses can set the
        /// primary one from the dispense dialog. BuildSourceInfoString writes each non-zero id
        /// after its source bottle, and the ids go back to 0 after a successful add or in Clear.
        /// </summary>
        private long mlPrimarySplitBottleId;
        private long mlSecondarySplitBottleId;
        private long mlThirdSplitBottleId;
        /// <summary>
        /// Currency manager for the detail grid's data source, obtained in BindDetailGrid. Both add
        /// buttons use its Position as the index into grdDetail.DataRows, so it has to match the
        /// row that ValidateAddToUnits found selected.
        /// </summary>
        private CurrencyManager cm1;
        private bool mbNeedsRefreshing;



        /// <summary>
        /// Bulk bottle info for this machine, fetched from the service in Display, in RefreshScreen
        /// and on every CalculateSplitInventoryAmounts call. The split calculation, the capacity
        /// checks in ValidateAddToUnits, ValidateOpen and the pump bottle list all read it, so it
        /// is only as current as the last of those fetches.
        /// </summary>
        private BulkBottleInfoCollection bcCollection;
        /// <summary>
        /// Doses handed to the pump dispense dialog. PumpDoses creates a new collection on every
        /// call before AddSingleDose appends to it, so doses from an earlier dispense are never
        /// sent again.
        /// </summary>
        private SingleDoseCollection moSingleDoseCollection;

        /// <summary>
        /// These start as true and get their real values in Display. mbHasPermission holds the
        /// combined add, edit and delete permission result. Display reads each pump's general flag
        /// and its workstation flag from the same AppSettings value, and PumpStatus requires both
        /// flags plus the permission before it enables the pump button.
        /// </summary>
        bool mbHasPermission            = true;
        bool bUsePump                   = true;
        bool bUsePump2                  = true;
        bool bWorkstationUsePump        = true;
        bool bWorkstationUsePump2       = true;


        /// <summary>
        /// Dose type and drug type ids for pump 1 and pump 2, which PumpStatus compares with the
        /// selected combo values. They are read from AppSettings only when Display finds a pump
        /// turned on, and otherwise keep their default of 0.
        /// </summary>
        int iDoseType1, iDrugType1, iDoseType2;
        private NPanel nPanel1;
        int iDrugType2;

        /// <summary>
        /// Builds only the designer controls. Grids, lists, pump settings and bottles are loaded
        /// later by Display, which must run before the buttons or the amount box are used.
        /// </summary>
        public InventoryAddtoExistingUnits()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }


        /// <summary>
        /// This is the entry point into this form.
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params string[] arguments)
        {
            string sMethodName = "Display()";
            MainForm oMainForm;

            try
            {
                this.pnlMain.Visible = false;
                // The SDI parent has to be a MainForm. Any other parent causes an invalid cast,
                // which the general catch wraps. The same object then serves as MainSDIForm for
                // every call that needs the machine name, user id, open-bottle collection or dose
                // type collection.
                oMainForm = (MainForm)this.SdiParent;
                this.MainSDIForm = (MainForm)oMainForm;
                // Code tables and the inventory-aware flag are set before the lists and both grids
                // are initialised.
                this.ctCodeTables = oMainForm.appObject.CodeTables;
                this.IsInventoryAware = true;
                this.LoadListsAndCombos();
                this.InitMasterGrid();
                this.InitDetailGrid();

                this.btnDoseLabel.Visible = false;

                // Each pair of flags is filled from one AppSettings value, the workstation copy
                // through Convert.ToBoolean. As set here, the general flag and the workstation
                // flag for a pump therefore always agree.
                bUsePump = AppSettings.UsePump1;
                bUsePump2 = AppSettings.UsePump2;
                bWorkstationUsePump = Convert.ToBoolean(AppSettings.UsePump1);
                bWorkstationUsePump2 = Convert.ToBoolean(AppSettings.UsePump2);

                // Enable/Disable the "Add From Pump" button if there isn't a pump to disburse this dose type/drug type from.
                if (!(bUsePump) && !(bUsePump2))
                {
                    // With neither pump turned on, the pump button is disabled here. PumpStatus
                    // keeps it disabled, because it also needs one pump's flags to be true.
                    btnAddfromPump.Enabled = false;
                }
                else if (bUsePump && bWorkstationUsePump)
                {
                    // Both pump branches load the ids of both pumps, so PumpStatus can match
                    // either pump whichever branch ran. The button is enabled here before any drug
                    // or dose type check, and PumpStatus later narrows that to the selected
                    // combination.
                    iDoseType1 = AppSettings.Pump1DoseTypeId;
                    iDrugType1 = AppSettings.Pump1DrugTypeId;
                    iDoseType2 = AppSettings.Pump2DoseTypeId;
                    iDrugType2 = AppSettings.Pump2DrugTypeId;
                   
                    btnAddfromPump.Enabled = true;
                }
                else if (bUsePump2 && bWorkstationUsePump2)
                {
                    iDoseType1 = AppSettings.Pump1DoseTypeId;
                    iDrugType1 = AppSettings.Pump1DrugTypeId;
                    iDoseType2 = AppSettings.Pump2DoseTypeId;
                    iDrugType2 = AppSettings.Pump2DrugTypeId;

                    btnAddfromPump.Enabled = true;
                }
                else
                {
                    btnAddfromPump.Enabled = false;
                }

                // Runs the override, which reloads the grids through the base class, clears the
                // entry and re-evaluates the pump button. The bottle collection is fetched only
                // after this call.
                this.RetrieveBottles();
                // The form is shown before the bottle collection is fetched, so the blocking fetch
                // below happens with the window already visible.
                this.Show();
                // Task.Run(...).Result waits synchronously on the UI thread. A service failure
                // arrives as an AggregateException, which the general catch wraps like any other
                // error.
                bcCollection = Task.Run(() =>
BulkBottleInfoServiceWrapper.GetBulkBottleCollection(MainSDIForm.appObject.MachineName)).Result;
                // Runs after the bottle collection is loaded, so the form starts with no amount,
                // no split and no pulled split bottles.
                this.Clear();

                // Both add buttons need add, edit and delete permission on (1, 102). Missing any
                // one hides both buttons and keeps PumpStatus from enabling the pump button.
                if (MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission(1, 102) && MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1, 102) && MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(1, 102))
                {
                    btnAddbyHand.Visible = true;
                    btnAddfromPump.Visible = true;
                    mbHasPermission = true;
                }
                else { btnAddfromPump.Visible = btnAddbyHand.Visible = false; mbHasPermission = false; }
            }
            catch (TortaraException _oEx)
            {
                // The frame is recorded and the exception rethrown, so the caller of Display sees
                // the failure; no message is shown from here.
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            finally
            {
                // The main panel is hidden while loading and shown again even if loading throws.
                this.pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Reloads bottles after an inventory change while keeping the typed amount.
        /// NeedsInventoryRefresh is reset only after every step succeeds, so after a failed refresh
        /// the next call tries again.
        /// </summary>
        public override void RefreshScreen()
        {
            string sMethodName = "RefreshScreen";

            try
            {
                // Refreshes only when flagged by an inventory change. Only the primary split state
                // is reset here, and the secondary and third split ids are kept.
                if (this.NeedsInventoryRefresh == true)
                {
                    // The site combo is refilled from the user's current location and the
                    // application's site list and id, so later split and bottle lookups use the
                    // refreshed site selection.
                    cboSiteFilter.FillSiteCombo(MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID, MainSDIForm.appObject.SiteList, MainSDIForm.appObject.SiteID);
                    bcCollection = Task.Run(() =>
BulkBottleInfoServiceWrapper.GetBulkBottleCollection(MainSDIForm.appObject.MachineName)).Result;
                    this.mlPrimarySplitBottleId = 0;
                    this.mbNeedPrimarySplitBulkBottle = false;
                    // The base reload is called directly rather than the override, so Clear does
                    // not run and the amount and comments survive for the recalculation below.
                    base.RetrieveBottles();

                    if (this.txtAmountToAdd.Text != "")
                    {
                        // double.Parse throws on text that is not a number. The failure is wrapped
                        // and rethrown, and NeedsInventoryRefresh stays set.
                        this.CalculateSplitInventoryAmounts(Convert.ToInt32(this.cboDoseType.SelectedValue), double.Parse(this.txtAmountToAdd.Text));
                    }

                    NeedsInventoryRefresh = false;
                }
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
        }

        /// <summary>
        /// After the base reload, the form clears any pending entry and re-evaluates pump
        /// availability. The amount is cleared first, so the recalculation below runs only if text
        /// was re-entered in between.
        /// </summary>
        protected override void RetrieveBottles()
        {
            string sMethodName = "RetrieveBottles";

            try
            {
                base.RetrieveBottles();

                // These are the bottles that ARE actually open!
                this.Clear();

                // PumpStatus reads the drug type and dose type combos as they stand after the
                // reload.
                PumpStatus();

                if (this.txtAmountToAdd.Text != "")
                {
                    // Loop through the open bottles collection and tally up the total amounts of bulk
                    // bottles open and prepare to tell the user that they don't have enough if all of
                    // those bottles would not be as much as needed to complete the reconciliation!
                    this.CalculateSplitInventoryAmounts(Convert.ToInt32(this.cboDoseType.SelectedValue), double.Parse(this.txtAmountToAdd.Text));
                }
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
        }

        /// <summary>
        /// The pump button is enabled only when the selected drug type and dose type match pump 1
        /// or pump 2, that pump is turned on, and the user has full permission. The check is
        /// skipped while loading, when the combos may not be filled yet.
        /// </summary>
        private void PumpStatus()
        {
            string sMethodName = "PumpStatus";

            try
            {
                if (!(this.bLoading))
                {
                  
                    // Pump 1 is tested first, and pump 2 only when pump 1 does not match. The
                    // button stays disabled unless one of them matches. Example: the combos show
                    // drug type 4 and dose type 2, and only pump 2 is set up for 4 and 2 with both
                    // its flags on and permission granted; the else branch then enables the
                    // button. SelectedValue goes through ToString, so an empty combo throws and
                    // the error is wrapped.
                    if (iDrugType1 == Convert.ToInt32(this.cboDrugType.SelectedValue.ToString()) && iDoseType1 == Convert.ToInt32(this.cboDoseType.SelectedValue.ToString()) && bUsePump && bWorkstationUsePump && mbHasPermission)
                        this.btnAddfromPump.Enabled = true;
                    else
                    {
                        this.btnAddfromPump.Enabled = false;
                        if (iDrugType2 == Convert.ToInt32(this.cboDrugType.SelectedValue.ToString()) && iDoseType2 == Convert.ToInt32(this.cboDoseType.SelectedValue.ToString()) && bUsePump2 && bWorkstationUsePump2 && mbHasPermission)
                            this.btnAddfromPump.Enabled = true;
                        else
                            this.btnAddfromPump.Enabled = false;
                    }

                }
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
        }

        /// <summary>
        /// Binds the detail grid through the base class and then ties the grid's row selection to
        /// the bound position.
        /// </summary>
        protected override void BindDetailGrid()
        {
            string sMethodName = "BindDetailGrid";

            try
            {
                base.BindDetailGrid();
                // The currency manager tracks the detail grid's bound position. Its handler keeps
                // the grid's row selection in step, and ValidateAddToUnits relies on that
                // selection.
                cm1 = (CurrencyManager)this.BindingContext[grdDetail.DataSource];

                cm1.PositionChanged += new EventHandler(cm1_PositionChanged);
                // Starts with nothing selected, so ValidateAddToUnits refuses an add until the
                // position handler has selected a row.
                this.grdDetail.SelectedRows.Clear();
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
        }

        private void cm1_PositionChanged(object sender, System.EventArgs e)
        {
            string sMethodName = "cm1_PositionChanged()";

            try
            {
                // The position is bounds-checked against the grid rows, because it can be -1 or
                // stale while the data source is rebinding.
                if (cm1.Position >= 0 && this.grdDetail.DataRows.Count > 0 && cm1.Position < this.grdDetail.DataRows.Count)
                {
                    // The old selection is cleared first, so exactly one detail row is selected
                    // and it is the one at cm1.Position, the index both add buttons read.
                    this.grdDetail.SelectedRows.Clear();
                    this.grdDetail.SelectedRows.Add(this.grdDetail.DataRows[cm1.Position]);

                    if (cm1 != null && cm1.Position >= 0)
                    {
                        currentRowView1 = (DataRowView)cm1.Current;
                    }
                }
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                // Errors are shown instead of rethrown, since this runs from a binding event and
                // has no caller to handle them.
                Error.Show(_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx));
            }
            catch (Exception _oEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx));
            }
        }

        private void btnAddfromPump_Click(object sender, EventArgs e)
        {
            string sMethodName = "btnAddfromPump_Click";

            try
            {
                // ValidateAddToUnits may open bottles, record pulled split bottles and replace
                // moSplitInventory with the edited split before it returns true. PumpDoses depends
                // on all of that.
                if (ValidateAddToUnits(this.pnlDetails))
                {
                    Cursor = Cursors.WaitCursor;

                    // Cells[8] of the selected detail row holds the patient id used for the dose
                    // record, and Cells[1] holds the destination unit bottle id.
                    int piPatientId = Convert.ToInt32(grdDetail.DataRows[cm1.Position].Cells[8].Value.ToString());
                    // The whole typed amount is dispensed as one unit with the combo's dose type
                    // and no expiration date. PumpDoses records the add itself, and only when the
                    // dispense dialog returns OK.
                    PumpDoses(Double.Parse(txtAmountToAdd.Text), 1, Convert.ToInt32(cboDoseType.SelectedValue), piPatientId, null);

                    // After the dispense, the form entry and the open-bottle collection are reset
                    // and reloaded, so the remaining amounts reflect what was drawn.
                    Clear();
                    MainSDIForm.openBottleCollection.Clear();
                    MainSDIForm.LoadOpenBottleCollection(string.Empty);
                    this.RetrieveBottles();
                    // Raised last, so other inventory forms refresh against the data that was just
                    // reloaded.
                    MainSDIForm.OnInventoryChanged();
                }
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx));
            }
            catch (Exception _oEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the dose list, runs the pump dispense dialog for the matching pump, and on OK
        /// records the transfer through the same stored procedure as the by-hand path. Nothing
        /// happens when no pump name is found for the drug type and dose type.
        /// </summary>
        private void PumpDoses(double pdblTotalAmt, int piNoofUnits, int piDoseType, int piPatientId, string psExpirationDate)
        {
            string sMethodName = "PumpDoses";
            // Id of the destination unit bottle, read from Cells[1] of the selected detail row
            // only after a successful dispense.
            long plUnitBottleID = 0;
            int i;
            DateTime dteStartDate;
            DateTime dteTakeOnDate;
            // Created before the try, so the finally block can dispose it whether or not the
            // dialog ran.
            PumpDispense oDoseDisbursement = new PumpDispense("Add to Existing Units");

            try
            {
                moSingleDoseCollection = new SingleDoseCollection();
                int piUnitTypeId = Convert.ToInt32(cboUnitInventoryType.SelectedValue);
                int piDrugTypeId = Convert.ToInt32(cboDrugType.SelectedValue);

                // Dose dates come from the main form's CurrentDate, not from the system clock.
                DateTime dteDate = MainSDIForm.CurrentDate;

                dteStartDate = dteDate;
                dteTakeOnDate = dteDate;

                for (i = 1; i <= piNoofUnits; i++)
                {
                    // The take-on date for unit i is i days after the current date. For example,
                    // with one unit on day D it is D+1.
                    dteTakeOnDate = dteDate.AddDays(i);
                    // The dose uses inventory unit type 1. It is not void, has no phase, is not a
                    // special takeout or skipped, and is marked as not split, although
                    // AddSingleDose still calculates a split for it.
                    AddSingleDose(pdblTotalAmt, piDrugTypeId, piDoseType, 1, piPatientId, i, dteDate.ToShortDateString(), dteTakeOnDate.ToShortDateString(), false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                }

                if (moSingleDoseCollection.Count > 0)
                {
                    // Looks up the pump configured for this drug type and dose type. An empty pump
                    // name skips dispensing entirely.
                    PumpInfo pi = new PumpInfo(this.MainSDIForm.Server);
                    pi.RetrieveById(piDrugTypeId, piDoseType, MainSDIForm.appObject.Preferences);

                    if (pi.PumpName != "")
                    {
                        // Bottles offered to the dispense dialog: the entries in bcCollection with
                        // dose type id 2 and the selected drug type, plus the pulled primary split
                        // bottle if there is one.
                        BulkBottleInfoCollection moBCCollection = new BulkBottleInfoCollection();

                        // Only use types of Liquid for dosing units from pump
                        foreach (BulkBottleInfo bc in bcCollection)
                            if (bc.DoseTypeId == 2 && Convert.ToInt32(this.cboDrugType.SelectedValue) == bc.DrugTypeId)
                                moBCCollection.Add(bc);

                        // Add in the additional split bottles the user selected to complete this dispensing
                        if (mlPrimarySplitBottleId > 0)
                        {
                            // The pulled bottle is fetched by id from the service rather than
                            // taken from bcCollection.
                            BulkBottleInfo oBottleInfo = Task.Run(() =>
BulkBottleInfoServiceWrapper.GetBottleInfo(mlPrimarySplitBottleId)).Result;

                            moBCCollection.Add(oBottleInfo);
                        }

                        // Any result other than OK means nothing was recorded. The message warns
                        // staff that liquid already pumped has to be returned by hand.
                        if (oDoseDisbursement.Display(
                            pi,
                            moSingleDoseCollection,
                            true,
                            false,
                            base.SdiParent,
                            moBCCollection,
                            true,
                            1) != System.Windows.Forms.DialogResult.OK)
                        {
                            // On this path nothing is written to the server, and the split bottle
                            // ids keep their values.
                            MessageBox.Show("No doses were taken out of inventory. If you dispensed doses you will need to pour them back into the bulk bottle for accurate inventory counts.", "Application Error");
                        }
                        else
                        {
                            // The open-bottle collection is reloaded before the split id update
                            // and the server call.
                            MainSDIForm.LoadOpenBottleCollection(string.Empty);

                            // The user must have pulled a second bottle to complete this unit dose add to Inventory
                            // so we need to record the second bottle in the pulled_split_bottles_id for this record later.
                            if (moBCCollection.Count == 1 && oDoseDisbursement.SourceBottleCollection.Count > 1)
                            {
                                // Index 1 is the second bottle the dialog drew from. This runs
                                // only when the dialog started with exactly one bottle, which
                                // means no split bottle was passed in.
                                this.mlPrimarySplitBottleId = oDoseDisbursement.SourceBottleCollection[1].Id;
                                this.mbNeedPrimarySplitBulkBottle = true;
                            }

                            // Built after the possible update above, so a bottle pulled during the
                            // dialog is written as the primary split bottle.
                            string splitinfo = BuildSourceInfoString(this.moSplitInventory, mlPrimarySplitBottleId, mlSecondarySplitBottleId, mlThirdSplitBottleId);
                            plUnitBottleID = long.Parse(grdDetail.DataRows[cm1.Position].Cells[1].Value.ToString());

                            string psCommentText = txtComments.Text;
                            double amtToAdd = double.Parse(txtAmountToAdd.Text);
                            // Same call as in AddtoUnit, with the site, unit bottle, drug type,
                            // the split's primary dose type, the source string, the total amount,
                            // the user, the machine, the comments, and then 0 and -1 in the last
                            // two positions. The primary dose type comes from the split, which the
                            // breakdown control may have changed from the combo's value.
                            NetSqlParameterCollection parameterCollection = Task.Run(() =>
                                RemoteDataAccessServiceWrapper.GetOutputParameterValues(
                                    "inv_add_bulk_to_unit_p",
                                    cboSiteFilter.SelectedValue
                                , plUnitBottleID
                                , moSplitInventory.DrugTypeId
                                , moSplitInventory.PrimaryDoseTypeId
                                , splitinfo
                                , amtToAdd
                                , MainSDIForm.appObject.UserID
                                , MainSDIForm.appObject.MachineName
                                , psCommentText
                                , 0
                                , -1)).Result;
                            // The value at output index 9 is passed to the validation log update.
                            // Output index 10 is the result code checked next.
                            using (var dataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("update_common_validation_log_values_p", false, 4, Convert.ToInt32(parameterCollection[9].Value), MainSDIForm.appObject.UserID)).Result)
                            {
                            }
                            // A negative result code means the server rejected the add. The split
                            // bottle ids are kept in that case and cleared only on success.
                            if (Int32.Parse(parameterCollection[10].Value.ToString()) < 0)
                            {
                                MessageBox.Show("Unit Inventory Add to Existing Unit Failed. Please close this form and try again.");
                            }
                            else
                            {
                                this.mlPrimarySplitBottleId = 0;
                                this.mlSecondarySplitBottleId = 0;
                                this.mlThirdSplitBottleId = 0;
                                // The override runs here, so the amount and split are cleared now
                                // and again by the button handler afterwards.
                                this.RetrieveBottles();
                                MainSDIForm.openBottleCollection.Clear();
                                MainSDIForm.LoadOpenBottleCollection(string.Empty);
                            }
                        }
                    }
                }
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            finally
            {
                oDoseDisbursement.Dispose();
            }
        }

        private void btnAddbyHand_Click(object sender, System.EventArgs e)
        {
            string sMethodName = "btnAddbyHand_Click()";

            try
            {
                // Validation must pass before any server write. It may already have opened bottles
                // even when it returns false.
                if (ValidateAddToUnits(this.pnlDetails))
                {
                    Cursor = Cursors.WaitCursor;

                    // Get the ID of the Destination Unit Inventory Bottle
                    long plUnitBottleID = long.Parse(grdDetail.DataRows[cm1.Position].Cells[1].Value.ToString());
                    // Passes the typed amount and comments. AddtoUnit reports a server failure
                    // only by a message, so the reset and reload steps below run after both
                    // outcomes.
                    this.AddtoUnit(plUnitBottleID, Convert.ToDouble(this.txtAmountToAdd.Text), this.txtComments.Text);

                    this.Clear();
                    // The shared open-bottle collection is emptied and reloaded from the server,
                    // so bottle amounts reflect the add.
                    MainSDIForm.openBottleCollection.Clear();
                    MainSDIForm.LoadOpenBottleCollection(string.Empty);
                    this.RetrieveBottles();
                    MainSDIForm.OnInventoryChanged();
                }
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx));
            }
            catch (Exception _oEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Recalculates the split on every edit unless the form is loading or the change came from
        /// TotalAmountChanged. Unparseable text gives 0, which only clears the breakdown.
        /// </summary>
        private void txtAmountToAdd_TextChanged(object sender, System.EventArgs e)
        {
            string sMethodName = "txtAmountToAdd_TextChanged";

            try
            {
                this.CalculateTotalMgsAdded();

                if (this.bLoading == false)
                {
                    double pdDoseAmount;
                    // Convert.ToInt16 turns a null SelectedValue into 0, and the split calculation
                    // then only clears the breakdown. A value outside the Int16 range throws and
                    // is shown as an error.
                    int piDoseTypeId = Convert.ToInt16(this.cboDoseType.SelectedValue);
                    double.TryParse(this.txtAmountToAdd.Text, out pdDoseAmount);

                    // Runs on every keystroke, and each run refetches bcCollection from the
                    // service. Typing "125" therefore makes three service calls, for 1, 12 and
                    // 125.
                    this.CalculateSplitInventoryAmounts(piDoseTypeId, pdDoseAmount);
                }
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx));
            }
            catch (Exception _oEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx));
            }
        }

        /// <summary>
        /// Builds one dose with its split calculated against the main form's open-bottle collection
        /// and adds it to moSingleDoseCollection. That collection must already be created.
        /// </summary>
        private void AddSingleDose(double pdDoseAmount, int piDrugTypeId, int piDoseTypeId, int piInvUnitTypeId, int piPatientId, int piDoseNumber, string dteDoseDate, string dteTakeOnDate, bool pbVoid, string psCurrentPhase, int psDosedBy, bool pbSpecialTakeout, int piDosesReturned, int piEmptiesReturned, bool pbHasSplits, bool pbSkipDose)
        {
            string sMethodName = "AddSingleDose()";
            SingleDose oSingleDose = new SingleDose();
            // This starting split is replaced by the calculation below; only the calculated one is
            // stored on the dose.
            SplitInventory aSplits = new SplitInventory(Convert.ToInt32(cboSiteFilter.SelectedValue));
            SplitInventoryCollection oSplitCollection = new SplitInventoryCollection();

            try
            {
                // Unlike CalculateSplitInventoryAmounts, this uses the main form's open-bottle
                // collection rather than bcCollection, so pump doses are split against what the
                // main form last loaded.
                aSplits = MainSDIForm.doseTypeCollection.CalculateSplitInventory(
                    pdDoseAmount,
                    piDoseTypeId,
                    piInvUnitTypeId,
                    piDrugTypeId,
                    MainSDIForm.openBottleCollection,
                    Convert.ToInt32(cboSiteFilter.SelectedValue));

                oSingleDose.PatientID = piPatientId;
                oSingleDose.DoseNumber = piDoseNumber;
                // The dates arrive as short date strings and are parsed back with
                // Convert.ToDateTime in the current culture, so any time of day is dropped. For
                // example, 14:30 on day D becomes midnight on D.
                oSingleDose.DoseDate = Convert.ToDateTime(dteDoseDate);
                oSingleDose.TakeOnDate = Convert.ToDateTime(dteTakeOnDate);
                oSingleDose.DosedBy = Convert.ToInt32(psDosedBy);
                oSingleDose.InventoryUnitTypeId = piInvUnitTypeId;
                oSingleDose.DrugTypeId = piDrugTypeId;
                oSingleDose.PrimaryDoseTypeId = piDoseTypeId;
                oSingleDose.Void = pbVoid;
                oSingleDose.CurrentPhase = psCurrentPhase;
                oSingleDose.SpecialTakeout = pbSpecialTakeout;
                oSingleDose.DosesReturned = piDosesReturned;
                oSingleDose.EmptiesReturned = piEmptiesReturned;
                oSingleDose.SkipDose = pbSkipDose;
                oSingleDose.SplitDose = pbHasSplits;
                oSingleDose.DoseAmount = pdDoseAmount;

                // Each dose carries a collection that holds exactly one split.
                oSplitCollection.Add(aSplits);
                oSingleDose.splitInventoryCollection = oSplitCollection;
                moSingleDoseCollection.AddNew(oSingleDose);
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order: required fields, grids, open bottles for each split,
        /// amount above zero, split discrepancy, bottle capacity, then primary dose type change.
        /// Any "No" or cancel returns false. The bottle-opening prompts change server state
        /// immediately, so a bottle opened here stays open even if a later check fails.
        /// </summary>
        private bool ValidateAddToUnits(Control pControl)
        {
            string sMethodName = "ValidateAddToUnits";

            try
            {
                double dblTotalAmountAdded = 0;
                BulkBottleInfo oBottleInfo = null;
                double spillover = 0;
                long pulledSplitBottleId = 0;
                bool blnValue = false;
                // Site id passed to every bottle selector opened below.
                int pid = Convert.ToInt32(cboSiteFilter.SelectedValue);

                // Label colours are restored first, so a field fixed since the last attempt is no
                // longer marked. ResetLabel then marks the labels of empty required fields in
                // Firebrick. Both the amount and the comments are required on this form, so a
                // blank comment stops the add here.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pControl, Color.Empty);
                this.lblRequired.Visible = false;
                blnValue = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(pControl, Color.Firebrick);
                this.lblRequired.Visible = blnValue;

                if (blnValue)
                {
                    MessageBox.Show("One or more fields are required.  Please fill in the required fields and Add again.", "Validation Failed!");
                    return false;
                }

                if (this.grdMaster.DataRows.Count == 0)
                {
                    MessageBox.Show("There are no units available first add units to inventory from bulk and try again.", "Application Message");
                    return false;
                }

                // The selected detail row is the destination bottle. BindDetailGrid leaves no row
                // selected until the position changes.
                if (this.grdDetail.SelectedRows.Count == 0)
                {
                    MessageBox.Show("You must select the Unit Dose from the list of Detail grid to Add to Unit Inventory. ", "Application Message");
                    return false;
                }

                // Takes the split as edited in the breakdown control, not as originally
                // calculated, so user overrides are validated.
                moSplitInventory = ctrlSplitInventoryBreakdown.SplitInventoryObject;

                // Each dose type with an amount but no source bottle must have a bottle opened
                // before continuing. The newly opened id is written into the split so the capacity
                // checks below see it.
                if (moSplitInventory.PrimaryDoseTypeId > 0 && moSplitInventory.PrimarySourceBulkBottleId <= 0 && moSplitInventory.PrimaryAmount > 0)
                {
                    if (MessageBox.Show("The Primary Dose Type does not have a bulk bottle opened. You cannot create unit inventory from this Drug Type/Dose Type combination without first opening a bulk bottle. Would you like to open a bulk bottle?", "Primary Dose Type", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        InventorySelectBottle oSelect = new InventorySelectBottle();
                        // Here the bottle selector gets 0 as its needed amount. The capacity
                        // checks further down pass the shortfall in that position instead.
                        DialogResult dr = oSelect.Display(MainSDIForm, 1, long.Parse(this.cboDrugType.SelectedValue.ToString()), moSplitInventory.PrimaryDoseTypeId, "Inventory Select Bottle", false, true, 0, pid);
                        long plBulkBottleId = 0;

                        if (dr == DialogResult.OK)
                        {
                            plBulkBottleId = oSelect.BottleId;
                        }

                        if (plBulkBottleId > 0)
                        {
                            // OpenBottle does nothing when ValidateOpen finds a bottle already
                            // open for this combination, and it reports a server failure only by a
                            // message. The open-bottle collection check that follows is therefore
                            // what decides success, and it casts the long id to int for the
                            // lookup.
                            this.OpenBottle(long.Parse(this.cboDrugType.SelectedValue.ToString()), moSplitInventory.PrimaryDoseTypeId, plBulkBottleId, "");
                            if (!MainSDIForm.openBottleCollection.Contains((int)plBulkBottleId))
                                return false;
                            // Written into the split, so the capacity checks and
                            // BuildSourceInfoString use the new source bottle.
                            this.moSplitInventory.PrimarySourceBulkBottleId = plBulkBottleId;
                        }
                        else { return false; }
                    }
                    else { return false; }
                }

                // The secondary and third prompts repeat the same steps for their own dose type. A
                // No or a cancel at any of them ends validation with false, and bottles opened for
                // earlier dose types stay open.
                if (moSplitInventory.SecondaryDoseTypeId > 0 && moSplitInventory.SecondarySourceBulkBottleId <= 0 && moSplitInventory.SecondaryAmount > 0)
                {
                    if (MessageBox.Show("The Secondary Dose Type does not have a bulk bottle opened. You cannot create unit inventory from this Drug Type/Dose Type combination without first opening a bulk bottle. Would you like to open a bulk bottle?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        InventorySelectBottle oSelect = new InventorySelectBottle();
                        DialogResult dr = oSelect.Display(MainSDIForm, 1, long.Parse(this.cboDrugType.SelectedValue.ToString()), moSplitInventory.SecondaryDoseTypeId, "Inventory Select Bottle", false, true, 0, pid);
                        long plBulkBottleId = 0;

                        if (dr == DialogResult.OK)
                        {
                            plBulkBottleId = oSelect.BottleId;
                        }

                        if (plBulkBottleId > 0)
                        {
                            this.OpenBottle(long.Parse(this.cboDrugType.SelectedValue.ToString()), this.moSplitInventory.SecondaryDoseTypeId, plBulkBottleId, "");
                            if (!MainSDIForm.openBottleCollection.Contains((int)plBulkBottleId))
                                return false;
                            this.moSplitInventory.SecondarySourceBulkBottleId = plBulkBottleId;
                        }
                        else { return false; }
                    }
                    else { return false; }
                }

                if (moSplitInventory.ThirdDoseTypeId > 0 && moSplitInventory.ThirdSourceBulkBottleId <= 0 && moSplitInventory.ThirdAmount > 0)
                {
                    if (MessageBox.Show("The Third Dose Type does not have a bulk bottle opened. You cannot create unit inventory from this Drug Type/Dose Type combination without first opening a bulk bottle. Would you like to open a bulk bottle?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        InventorySelectBottle oSelect = new InventorySelectBottle();
                        DialogResult dr = oSelect.Display(MainSDIForm, 1, long.Parse(this.cboDrugType.SelectedValue.ToString()), moSplitInventory.ThirdDoseTypeId, "Inventory Select Bottle", false, true, 0, pid);
                        long plBulkBottleId = 0;

                        if (dr == DialogResult.OK)
                        {
                            plBulkBottleId = oSelect.BottleId;
                        }

                        if (plBulkBottleId > 0)
                        {
                            this.OpenBottle(long.Parse(this.cboDrugType.SelectedValue.ToString()), moSplitInventory.ThirdDoseTypeId, plBulkBottleId, "");
                            if (!MainSDIForm.openBottleCollection.Contains((int)plBulkBottleId))
                                return false;
                            this.moSplitInventory.ThirdSourceBulkBottleId = plBulkBottleId;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else { return false; }
                }

                // Runs after the bottle prompts. A zero or negative amount is therefore rejected
                // only after any bottles were opened.
                if (double.Parse(this.txtAmountToAdd.Text) <= 0)
                {
                    MessageBox.Show("You can't add a zero or negative amount to the inventory. You must fill out a valid 'Number of Units' and 'Total Amount per Unit' before you can add to unit inventory.", "Invalid Amount");
                    return false;
                }

                // IsDiscrepant is the breakdown control's own verdict on its split against the
                // total. Like the amount check, it runs only after the bottle prompts.
                if (this.ctrlSplitInventoryBreakdown.IsDiscrepant == true)
                {
                    MessageBox.Show("There is a discrepency between the Total Amount per Unit being added and the Split Inventory calculations. Please correct the problem and try again.", "Split Discrepency");
                    return false;
                }

                // **************************************************************************
                // Now, do the checking to make sure everything is in inventory allowed!
                // **************************************************************************
                if (this.moSplitInventory.PrimaryDoseTypeId > 0 && this.moSplitInventory.PrimaryAmount > 0 && this.moSplitInventory.PrimarySourceBulkBottleId > 0)
                {
                    // Holds only this dose type's amount, not a running total; each capacity block
                    // overwrites it.
                    dblTotalAmountAdded = moSplitInventory.PrimaryAmount;

                    if (MainSDIForm.openBottleCollection.Contains(moSplitInventory.PrimaryBulkBottleKey))
                    {
                        oBottleInfo = this.bcCollection.GetBulkBottleInfo(moSplitInventory.UnitTypeId, moSplitInventory.DrugTypeId, moSplitInventory.PrimaryDoseTypeId, Convert.ToInt32(cboSiteFilter.SelectedValue));

                        if (oBottleInfo != null)
                        {
                            // Shortfall = split amount - amount left in the open bottle. For
                            // example, needing 50 from a bottle holding 30 gives 20. The shortfall
                            // is shown and passed to the bottle selector.
                            spillover = dblTotalAmountAdded - oBottleInfo.CurrentAmount;

                            if (spillover > 0)
                            {
                                if (MessageBox.Show("The currently open " + this.cboDrugType.Text + " " + this.moSplitInventory.PrimaryDoseTypeDesc + " Bulk Bottle does not have enough medication to dispense the full amount of Unit Inventory you are attempting to create. You need " + spillover.ToString() + " mgs. more to create these inventory units. Would you like to select a secondary Bulk Bottle to handle the remaining amount of inventory needed?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    InventorySelectBottle oSelect = new InventorySelectBottle();
                                    DialogResult dr = oSelect.Display(MainSDIForm, 1, long.Parse(this.cboDrugType.SelectedValue.ToString()), this.moSplitInventory.PrimaryDoseTypeId, "Inventory Select Bottle", false, true, spillover, pid);
                                    pulledSplitBottleId = 0;

                                    if (dr == DialogResult.OK)
                                    {
                                        pulledSplitBottleId = oSelect.BottleId;
                                    }

                                    // A selected split bottle is remembered until Clear or a
                                    // successful add. Cancelling resets it and stops validation.
                                    if (pulledSplitBottleId > 0)
                                    {
                                        this.mbNeedPrimarySplitBulkBottle = true;
                                        this.mlPrimarySplitBottleId = pulledSplitBottleId;
                                    }
                                    else
                                    {
                                        this.mbNeedPrimarySplitBulkBottle = false;
                                        this.mlPrimarySplitBottleId = 0;
                                        return false;
                                    }
                                }
                                else { return false; }
                            }
                        }
                    }
                    else
                    {
                        // A source bottle that the shared open-bottle collection does not hold
                        // under the split's key is rejected outright. The user gets no offer to
                        // open one.
                        MessageBox.Show("Bulk Bottle is not open. Please open the appropriate bottle and try again.", "Bulk Bottle Not Open");
                        return false;
                    }
                }

                // Same capacity check for the secondary part. A pulled bottle goes into the
                // secondary split id.
                if (this.moSplitInventory.SecondaryDoseTypeId > 0 && this.moSplitInventory.SecondarySourceBulkBottleId > 0 && this.moSplitInventory.SecondaryAmount > 0)
                {
                    dblTotalAmountAdded = moSplitInventory.SecondaryAmount;

                    if (MainSDIForm.openBottleCollection.Contains(moSplitInventory.SecondaryBulkBottleKey))
                    {
                        // The secondary lookup uses the site filter combo, like the primary
                        // and third lookups.
                        oBottleInfo = this.bcCollection.GetBulkBottleInfo(moSplitInventory.UnitTypeId, moSplitInventory.DrugTypeId, moSplitInventory.SecondaryDoseTypeId, Convert.ToInt32(cboSiteFilter.SelectedValue));

                        if (oBottleInfo != null)
                        {
                            spillover = dblTotalAmountAdded - oBottleInfo.CurrentAmount;

                            if (spillover > 0)
                            {
                                if (MessageBox.Show("The currently open " + this.cboDrugType.Text + " " + this.moSplitInventory.SecondaryDoseTypeDesc + " Bulk Bottle does not have enough medication to dispense the full amount of Unit Inventory you are attempting to create. You need " + spillover.ToString() + " mgs. more to create these inventory units. Would you like to select a secondary Bulk Bottle to handle the remaining amount of inventory needed?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    InventorySelectBottle oSelect = new InventorySelectBottle();
                                    DialogResult dr = oSelect.Display(MainSDIForm, 1, long.Parse(this.cboDrugType.SelectedValue.ToString()), this.moSplitInventory.SecondaryDoseTypeId, "Inventory Select Bottle", false, true, spillover, pid);
                                    pulledSplitBottleId = 0;

                                    if (dr == DialogResult.OK)
                                    {
                                        pulledSplitBottleId = oSelect.BottleId;
                                    }

                                    if (pulledSplitBottleId > 0)
                                    {
                                        this.mbNeedSecondarySplitBulkBottle = true;
                                        this.mlSecondarySplitBottleId = pulledSplitBottleId;
                                    }
                                    else
                                    {
                                        this.mbNeedSecondarySplitBulkBottle = false;
                                        this.mlSecondarySplitBottleId = 0;
                                        return false;
                                    }
                                }
                                else { return false; }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Bulk Bottle is not open. Please open the appropriate bottle and try again.", "Bulk Bottle Not Open");
                        return false;
                    }
                }

                // The third part follows the same steps and stores its pulled bottle in the third
                // split id.
                if (this.moSplitInventory.ThirdDoseTypeId > 0 && this.moSplitInventory.ThirdSourceBulkBottleId > 0 && this.moSplitInventory.ThirdAmount > 0)
                {
                    dblTotalAmountAdded = moSplitInventory.ThirdAmount;

                    if (MainSDIForm.openBottleCollection.Contains(moSplitInventory.ThirdBulkBottleKey))
                    {
                        oBottleInfo = this.bcCollection.GetBulkBottleInfo(moSplitInventory.UnitTypeId, moSplitInventory.DrugTypeId, moSplitInventory.ThirdDoseTypeId, Convert.ToInt32(cboSiteFilter.SelectedValue));

                        if (oBottleInfo != null)
                        {
                            spillover = dblTotalAmountAdded - oBottleInfo.CurrentAmount;

                            if (spillover > 0)
                            {
                                if (MessageBox.Show("The currently open " + this.cboDrugType.Text + " " + this.moSplitInventory.ThirdDoseTypeDesc + " Bulk Bottle does not have enough medication to dispense the full amount of Unit Inventory you are attempting to create. You need " + spillover.ToString() + " mgs. more to create these inventory units. Would you like to select a secondary Bulk Bottle to handle the remaining amount of inventory needed?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    InventorySelectBottle oSelect = new InventorySelectBottle();
                                    DialogResult dr = oSelect.Display(MainSDIForm, 1, long.Parse(this.cboDrugType.SelectedValue.ToString()), this.moSplitInventory.ThirdDoseTypeId, "Inventory Select Bottle", false, true, spillover, pid);
                                    pulledSplitBottleId = 0;

                                    if (dr == DialogResult.OK)
                                    {
                                        pulledSplitBottleId = oSelect.BottleId;
                                    }

                                    if (pulledSplitBottleId > 0)
                                    {
                                        this.mbNeedThirdSplitBulkBottle = true;
                                        this.mlThirdSplitBottleId = pulledSplitBottleId;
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

                // The breakdown control can change the primary dose type. The unit is then stored
                // under that type, so the user must confirm.
                if (this.moSplitInventory.PrimaryDoseTypeId != Convert.ToInt16(this.cboDoseType.SelectedValue.ToString()))
                {
                    if (MessageBox.Show("When you overrode the calculated split inventory for this dose, you changed the primary dose type to something different.  If you save this inventory, it will be stored under the new primary dose type seen in the 'Split Inventory Breakdown' section (" + this.lblTopDoseType.Text + ").  Are you sure you want to continue with adding this unit inventory?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return false;
                    }
                }

                // Reaching this point means every check passed. The split, any opened bottles and
                // any pulled split ids are in place for AddtoUnit or PumpDoses.
                return true;
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
        }

        /// <summary>
        /// By-hand add. It encodes the validated split and pulled bottles, calls
        /// inv_add_bulk_to_unit_p, updates the validation log and, on success, clears the split ids
        /// and reloads bottles. It has to run after ValidateAddToUnits, which sets
        /// moSplitInventory.
        /// </summary>
        private void AddtoUnit(long plUnitBottleID, double pdblAddAmount, string psComments)
        {
            string sMethodName = "AddtoUnit";
            string splitinfo;
            object site;
            NetSqlParameterCollection parameterCollection;

            try
            {
                splitinfo = BuildSourceInfoString(moSplitInventory, mlPrimarySplitBottleId, mlSecondarySplitBottleId, mlThirdSplitBottleId);
                // The amount sent is parsed again from the text box, which ValidateAddToUnits has
                // already checked is above zero.
                double amtToAdd = double.Parse(txtAmountToAdd.Text);
                // The site is copied into a local on the UI thread before the server call runs
                // inside Task.Run.
                site = cboSiteFilter.SelectedValue;

                parameterCollection = Task.Run(() =>
                    RemoteDataAccessServiceWrapper.GetOutputParameterValues(
                        "inv_add_bulk_to_unit_p",
                        site
                        , plUnitBottleID
                        , moSplitInventory.DrugTypeId
                        , moSplitInventory.PrimaryDoseTypeId
                        , splitinfo
                        , amtToAdd
                        , MainSDIForm.appObject.UserID
                        , MainSDIForm.appObject.MachineName
                        , psComments
                        , 0
                        , -1)).Result;
                // Same output layout as the pump path: index 9 feeds the validation log, and index
                // 10 below 0 means failure.
                using (var dataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("update_common_validation_log_values_p", false, 4, Convert.ToInt32(parameterCollection[9].Value), MainSDIForm.appObject.UserID)).Result)
                {
                }
                // Split bottle ids are reset only on success, so a retry after a failure still
                // records the pulled bottles.
                if (Int32.Parse(parameterCollection[10].Value.ToString()) < 0)
                {
                    MessageBox.Show("Unit Inventory Add to Existing Unit Failed. Please close this form and try again.");
                }
                else
                {
                    this.mlPrimarySplitBottleId = 0;
                    this.mlSecondarySplitBottleId = 0;
                    this.mlThirdSplitBottleId = 0;
                    // The base reload is used, so the entry is not cleared here;
                    // btnAddbyHand_Click clears it afterwards.
                    base.RetrieveBottles();
                    MainSDIForm.LoadOpenBottleCollection(string.Empty);
                }
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
        }

        /// <summary>
        /// Builds the source description passed to inv_add_bulk_to_unit_p. The format is described
        /// at the third-split step below.
        /// </summary>
        private string BuildSourceInfoString(SplitInventory poSplitInventory, long plPrimarySplitBottleId, long plSecondarySplitBottleId, long plThirdSplitBottleId)
        {
            string sMethodName = "BuildSourceInfoString";

            try
            {
                // Stays empty when no dose type has both an amount and a source bottle.
                string psSourceInfo = "";

                // Build the Bottle SourceInfo string to see where this patient was supplied from.
                if (poSplitInventory.PrimaryAmount > 0 && poSplitInventory.PrimarySourceBulkBottleId > 0)
                {
                    // Example: primary bottle 101 for 40 with no split bottle gives "101-40".
                    if (plPrimarySplitBottleId > 0)
                        psSourceInfo = moSplitInventory.PrimarySourceBulkBottleId.ToString() + "," + plPrimarySplitBottleId.ToString() + "-" + moSplitInventory.PrimaryAmount.ToString();
                    else
                        psSourceInfo = moSplitInventory.PrimarySourceBulkBottleId.ToString() + "-" + moSplitInventory.PrimaryAmount.ToString();
                }

                if (poSplitInventory.SecondaryAmount > 0 && poSplitInventory.SecondarySourceBulkBottleId > 0)
                {
                    // The separator is added only when an earlier entry exists, so the string
                    // never starts with ';'.
                    if (psSourceInfo.Length > 0)
                        psSourceInfo = psSourceInfo + ";";

                    if (plSecondarySplitBottleId > 0)
                        psSourceInfo = psSourceInfo + moSplitInventory.SecondarySourceBulkBottleId.ToString() + "," + plSecondarySplitBottleId.ToString() + "-" + moSplitInventory.SecondaryAmount.ToString();
                    else
                        psSourceInfo = psSourceInfo + moSplitInventory.SecondarySourceBulkBottleId.ToString() + "-" + moSplitInventory.SecondaryAmount.ToString();

                }

                // The source string has one entry per dose type whose amount and source bottle id
                // are both above zero, in primary, secondary, third order, joined by ';'. Each
                // entry is "bottleId-amount", or "bottleId,splitBottleId-amount" when a split
                // bottle was pulled. Example: primary bottle 101 with split 205 for 40 and
                // secondary bottle 300 for 10 gives "101,205-40;300-10". An empty string means no
                // split had both an amount and a source bottle.
                if (poSplitInventory.ThirdAmount > 0 && poSplitInventory.ThirdSourceBulkBottleId > 0)
                {
                    if (psSourceInfo.Length > 0)
                        psSourceInfo = psSourceInfo + ";";

                    if (plThirdSplitBottleId > 0)
                        psSourceInfo = psSourceInfo + moSplitInventory.ThirdSourceBulkBottleId.ToString() + "," + plThirdSplitBottleId.ToString() + "-" + moSplitInventory.ThirdAmount.ToString();
                    else
                        psSourceInfo = psSourceInfo + moSplitInventory.ThirdSourceBulkBottleId.ToString() + "-" + moSplitInventory.ThirdAmount.ToString();
                }

                // Amounts are written with double.ToString in the current culture, so 12.5 can
                // appear as "12.5" or "12,5" depending on the machine's settings.
                return psSourceInfo;
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
        }

        /// <summary>
        /// Recomputes the split for the given amount and dose type against freshly fetched open
        /// bulk bottles. If either value is zero or less, the breakdown is only cleared and
        /// moSplitInventory keeps its previous value.
        /// </summary>
        private void CalculateSplitInventoryAmounts(int piDoseTypeId, double pdDoseAmount)
        {
            string sMethodName = "CalculateSplitInventoryAmounts";

            try
            { 
                // The breakdown is cleared first, so a zero amount or a missing dose type leaves
                // it empty instead of showing an old split.
                this.ctrlSplitInventoryBreakdown.Clear();
                // Bottle amounts change as units are added, so the collection is re-fetched on
                // every recalculation rather than reused.
                bcCollection = Task.Run(() =>
BulkBottleInfoServiceWrapper.GetBulkBottleCollection(MainSDIForm.appObject.MachineName)).Result;

                if (piDoseTypeId > 0 && pdDoseAmount > 0)
                {
                    // The unit type is the literal 1, the drug type goes through Convert.ToInt16,
                    // and the bottles come from the collection fetched just above.
                    moSplitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(pdDoseAmount, piDoseTypeId, 1, (int)Convert.ToInt16(cboDrugType.SelectedValue), bcCollection, Convert.ToInt32(cboSiteFilter.SelectedValue));
                    this.ctrlSplitInventoryBreakdown.SplitInventoryObject = moSplitInventory;
                    // TotalAmountChanged is how the control pushes a lower amount back into the
                    // text box.
                    this.ctrlSplitInventoryBreakdown.OnTotalDoseAmountChange += new SplitInventoryBreakdownCtrl.TotalDoseAmountChange(this.TotalAmountChanged);
                    this.ctrlSplitInventoryBreakdown.SplitInventoryBreakdown += new SplitInventoryBreakdownCtrl.SplitInventoryBreakdown_Changed(this.SplitInventoryChanged);
                    // The control gets the same bottle collection, site, main form and dose type
                    // collection, so its own recalculations after user edits see the same bottles
                    // as this one.
                    this.ctrlSplitInventoryBreakdown.BulkBottleCollection = bcCollection;
                    this.ctrlSplitInventoryBreakdown.SiteID = Convert.ToInt32(cboSiteFilter.SelectedValue);
                    this.ctrlSplitInventoryBreakdown.MainSDIForm = this.MainSDIForm;
                    this.ctrlSplitInventoryBreakdown.DoseTypeCollection = MainSDIForm.doseTypeCollection;
                }
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
        }

        /// <summary>
        /// Kept as the target of the breakdown control's change event, which
        /// CalculateSplitInventoryAmounts subscribes to.
        /// </summary>
        private void SplitInventoryChanged()
        {
            // Does Nothing Here, but can be used in the future if needed.
            // Just left this here for the event to be wired up.
        }

        /// <summary>
        /// Raised when the breakdown control lowers the total to an amount the split can supply.
        /// bLoading is set so the text change does not trigger a recalculation that would overwrite
        /// the control's split.
        /// </summary>
        private void TotalAmountChanged(double pdblTotalAmount)
        {
            string sMethodName = "TotalAmountChanged";

            try
            {
                // This event happens sometimes when unit inventory needs to lower the total amount
                // in order to successfully actually add to unit inventory. We need to knock the 
                // value in the text box down to that amount that will actually work for unit add... So,
                // we can do this here!!!
                bLoading = true;
                // Setting Text raises txtAmountToAdd_TextChanged synchronously. With bLoading
                // true, that handler skips the split recalculation, and bLoading is false again as
                // soon as the handler returns.
                this.txtAmountToAdd.Text = pdblTotalAmount.ToString();
                bLoading = false;
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
        }

        private void CalculateTotalMgsAdded()
        {
            string sMethodName = "CalculateTotalMgsAdded";

            try
            {
                double pdDoseAmount;
                // TryParse leaves 0 when the text is empty or not a number.
                double.TryParse(this.txtAmountToAdd.Text, out pdDoseAmount);
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
        }

        /// <summary>
        /// Resets the amount, the comments, the split and every pulled split bottle, so a pending
        /// split never carries over to the next add.
        /// </summary>
        private void Clear()
        {
            string sMethodName = "Clear";

            try
            {
                this.mbNeedPrimarySplitBulkBottle = false;
                this.mbNeedSecondarySplitBulkBottle = false;
                this.mbNeedThirdSplitBulkBottle = false;
                this.mlPrimarySplitBottleId = 0;
                this.mlSecondarySplitBottleId = 0;
                this.mlThirdSplitBottleId = 0;
                // Clears both the form's split and the control's split, so validation cannot reuse
                // an old breakdown.
                this.ctrlSplitInventoryBreakdown.SplitInventoryObject = this.moSplitInventory = null;
                // Emptying the text raises TextChanged. Outside loading, that recalculates with an
                // amount of 0, which refetches bcCollection and leaves the breakdown empty.
                this.txtAmountToAdd.Text = "";
                this.txtComments.Text = "";
                // Focus goes back to the amount box for the next entry.
                this.txtAmountToAdd.Focus();
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
        }

        /// <summary>
        /// Refuses to open a bottle when this workstation already has one open for the same unit
        /// type, drug type and dose type.
        /// </summary>
        public bool ValidateOpen(long plDrugTypeId, long plDoseTypeId)
        {
            string sMethodName = "ValidateOpen";

            try
            {
                BulkBottleInfo oBottleInfo = null;

                // Ensure that there is not already an inventory type opened with this unit/drug/dose combination
                oBottleInfo = this.bcCollection.GetBulkBottleInfo(int.Parse(this.cboUnitInventoryType.SelectedValue.ToString()), int.Parse(plDrugTypeId.ToString()), int.Parse(plDoseTypeId.ToString()), Convert.ToInt32(cboSiteFilter.SelectedValue));

                if (oBottleInfo != null)
                {
                    // The message shows the open bottle's id and descriptions, so the user can
                    // find it and close it.
                    MessageBox.Show("This workstation already has a bottle opened for the Selected Inventory Type, Drug Type and Dose Type." + "\n\n" + "Open Bottle Information" + "\n" + "-----------------------------" + "\n" + "Bulk Barcode #: " + oBottleInfo.Id.ToString() + "\n" + "Inventory Type: " + oBottleInfo.UnitTypeDesc + "\n" + "Drug Type: " + oBottleInfo.DrugTypeDesc + "\n" + "Dose Type: " + oBottleInfo.DoseTypeDesc + "\n\n" + "Please close this bottle before attempting to open a new bottle.", "Inventory Type Already Opened");
                    return false;
                }

                return true;
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
        }

        /// <summary>
        /// Opens a bulk bottle through inv_open_bottle_p. Output index 6 below 0 means failure. On
        /// success the shared open-bottle collection is reloaded and inventory listeners are
        /// notified.
        /// </summary>
        public void OpenBottle(long plDrugTypeId, long plDoseTypeId, long plBulkBottleId, string psCommentText)
        {
            int site;
            string sMethodName = "OpenBottle";

            try
            {
                // When ValidateOpen refuses, the method returns without a server call, and its
                // message is the only feedback. Callers check the open-bottle collection to find
                // out whether a bottle opened.
                if (ValidateOpen(plDrugTypeId, plDoseTypeId))
                {
                    site = Convert.ToInt32(cboSiteFilter.SelectedValue);

                    // The bottle id is narrowed to int through its string form, and the call
                    // blocks on Task.Run(...).Result like the other server calls.
                    if (Convert.ToInt32((Task.Run(() =>
RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_open_bottle_p", site, Convert.ToInt32(plBulkBottleId.ToString()), MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName, psCommentText, 0, 0)).Result)[6].Value) < 0)
                    {
                        MessageBox.Show("Bottle Open Failed. Please close and open this form and try again.");
                    }
                    else
                    {
                        // Clearing before the reload drops entries for bottles that are no longer
                        // open. OnInventoryChanged then lets other inventory forms refresh.
                        MainSDIForm.openBottleCollection.Clear();
                        MainSDIForm.LoadOpenBottleCollection(string.Empty);
                        MainSDIForm.OnInventoryChanged();
                    }
                }
            }
            catch (TortaraException _oEx)
            {
                _oEx.CallStack.Push(CLASS_NAME, sMethodName);
                throw (_oEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
            catch (Exception _oEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, _oEx);
            }
        }

        #region  Windows Form Designer generated code

        /// <summary>
        /// Designer layout. It adds the amount box, comments, both add buttons and the breakdown
        /// control to the base form's details panel, and puts the required label in the bottom
        /// panel. It also wires the amount box's TextChanged event and both buttons' Click events
        /// to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.nGroupBox1 = new NGroupBox();
            this.ctrlSplitInventoryBreakdown = new SplitInventoryBreakdownCtrl();
            this.lblComments = new NLabel();
            this.txtComments = new NSimpleTextBox();
            this.lblTotal = new NLabel();
            this.lblmgs = new NLabel();
            this.txtAmountToAdd = new NNumericTextBox();
            this.btnAddbyHand = new NButton();
            this.btnAddfromPump = new NButton();
            this.lblRequired = new NLabel();
            nPanel1 = new NPanel();
            this.dsInventoryBottle.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InventoryBottleDetails)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnlGrids.SuspendLayout();
            this.pnlDetailGrid.SuspendLayout();
            this.pnlMasterGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.grpMaster.SuspendLayout();
            this.pnlMasterFooter.SuspendLayout();
            this.pnlDetailFooter.SuspendLayout();
            this.grpDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboUnitInventoryType
            // 
            this.cboUnitInventoryType.Location = new System.Drawing.Point(117, 5);
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Location = new System.Drawing.Point(8, 457);
            this.pnlBottom.Size = new System.Drawing.Size(768, 25);
            this.pnlBottom.TabIndex = 31;
            this.pnlBottom.Controls.SetChildIndex(this.btnDoseLabel, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnSave, 0);
            this.pnlBottom.Controls.SetChildIndex(this.lblRequired, 0);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.lblComments);
            this.pnlDetails.Controls.Add(this.lblmgs);
            this.pnlDetails.Controls.Add(this.lblTotal);
            this.pnlDetails.Controls.Add(this.txtAmountToAdd);
            this.pnlDetails.Controls.Add(this.txtComments);
            this.pnlDetails.Controls.Add(this.btnAddbyHand);
            this.pnlDetails.Controls.Add(this.btnAddfromPump);
            this.pnlDetails.Controls.Add(this.ctrlSplitInventoryBreakdown);
            this.pnlDetails.Location = new System.Drawing.Point(8, 317);
            this.pnlDetails.Size = new System.Drawing.Size(768, 140);
            this.pnlDetails.TabIndex = 30;
            // 
            // pnlGrids
            // 
            this.pnlGrids.Controls.Add(nPanel1);
            this.pnlGrids.Size = new System.Drawing.Size(768, 279);
            this.pnlGrids.Controls.SetChildIndex(this.pnlMasterGrid, 0);
            this.pnlGrids.Controls.SetChildIndex(nPanel1, 0);
            this.pnlGrids.Controls.SetChildIndex(this.pnlDetailGrid, 0);
            // 
            // pnlDetailGrid
            // 
            this.pnlDetailGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlDetailGrid.Size = new System.Drawing.Size(768, 118);
            // 
            // grdMaster
            // 
            this.grdMaster.FixedColumnSplitter.Visible = false;
            this.grdMaster.RowSelectorPane.Visible = false;
            // 
            // grdDetail
            // 
            this.grdDetail.FixedColumnSplitter.Visible = false;
            this.grdDetail.RowSelectorPane.Visible = false;
            this.grdDetail.Size = new System.Drawing.Size(762, 97);
            this.grdDetail.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(692, 2);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(611, 2);
            // 
            // pnlDetailFooter
            // 
            this.pnlDetailFooter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlDetailFooter.Location = new System.Drawing.Point(3, 113);
            this.pnlDetailFooter.Size = new System.Drawing.Size(762, 2);
            // 
            // grpDetails
            // 
            this.grpDetails.Size = new System.Drawing.Size(768, 118);
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.FixedHeight = 0;
            this.nGroupBox1.FixedWidth = 0;
            this.nGroupBox1.HeightFactor = 1D;
            this.nGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new System.Drawing.Size(245, 179);
            this.nGroupBox1.TabIndex = 0;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.WidthFactor = 1D;
            // 
            // ctrlSplitInventoryBreakdown
            // 
            this.ctrlSplitInventoryBreakdown.BackColor = System.Drawing.Color.Transparent;
            this.ctrlSplitInventoryBreakdown.BulkBottleCollection = null;
            this.ctrlSplitInventoryBreakdown.DoseTypeCollection = null;
            this.ctrlSplitInventoryBreakdown.Location = new System.Drawing.Point(471, 2);
            this.ctrlSplitInventoryBreakdown.MainSDIForm = null;
            this.ctrlSplitInventoryBreakdown.Name = "ctrlSplitInventoryBreakdown";
            this.ctrlSplitInventoryBreakdown.oSplitInventory = null;
            this.ctrlSplitInventoryBreakdown.Size = new System.Drawing.Size(288, 135);
            this.ctrlSplitInventoryBreakdown.SplitInventoryObject = null;
            this.ctrlSplitInventoryBreakdown.TabIndex = 7;
            // 
            // lblComments
            // 
            this.lblComments.AssociatedLabel = null;
            this.lblComments.IsDataLabel = false;
            this.lblComments.Location = new System.Drawing.Point(8, 35);
            this.lblComments.Name = "lblComments";
            this.lblComments.Required = false;
            this.lblComments.Size = new System.Drawing.Size(60, 15);
            this.lblComments.TabIndex = 3;
            this.lblComments.Text = "Comments:";
            // 
            // txtComments
            // 
            this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComments.AssociatedLabel = this.lblComments;
            this.txtComments.HiddenText = "";
            this.txtComments.IsDirty = false;
            this.txtComments.Location = new System.Drawing.Point(127, 30);
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.Required = true;
            this.txtComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComments.ShowCutCopyPasteContextMenu = false;
            this.txtComments.Size = new System.Drawing.Size(338, 70);
            this.txtComments.TabIndex = 1;
            this.txtComments.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.CapitalizeFirstLetterOfSentences;
            this.txtComments.UnderlineYOffset = 0;
            // 
            // lblTotal
            // 
            this.lblTotal.AssociatedLabel = null;
            this.lblTotal.IsDataLabel = false;
            this.lblTotal.Location = new System.Drawing.Point(8, 11);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Required = false;
            this.lblTotal.Size = new System.Drawing.Size(110, 15);
            this.lblTotal.TabIndex = 3;
            this.lblTotal.Text = "Total Amount to Add:";
            // 
            // lblmgs
            // 
            this.lblmgs.AssociatedLabel = null;
            this.lblmgs.AutoSize = true;
            this.lblmgs.IsDataLabel = false;
            this.lblmgs.Location = new System.Drawing.Point(190, 11);
            this.lblmgs.Name = "lblmgs";
            this.lblmgs.Required = false;
            this.lblmgs.Size = new System.Drawing.Size(29, 13);
            this.lblmgs.TabIndex = 6;
            this.lblmgs.Text = "mgs.";
            // 
            // txtAmountToAdd
            // 
            this.txtAmountToAdd.AllowNegative = false;
            this.txtAmountToAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAmountToAdd.AssociatedLabel = this.lblTotal;
            this.txtAmountToAdd.ForceDecimals = false;
            this.txtAmountToAdd.HiddenText = "";
            this.txtAmountToAdd.IsDirty = false;
            this.txtAmountToAdd.Location = new System.Drawing.Point(127, 6);
            this.txtAmountToAdd.MaxValue = 10000;
            this.txtAmountToAdd.MinValue = 0;
            this.txtAmountToAdd.Name = "txtAmountToAdd";
            this.txtAmountToAdd.NumberOfDecimalDigits = 2;
            this.txtAmountToAdd.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.AsAmount;
            this.txtAmountToAdd.Required = true;
            this.txtAmountToAdd.ShowCutCopyPasteContextMenu = false;
            this.txtAmountToAdd.Size = new System.Drawing.Size(58, 20);
            this.txtAmountToAdd.TabIndex = 0;
            this.txtAmountToAdd.UnderlineYOffset = 0;
            this.txtAmountToAdd.TextChanged += new System.EventHandler(this.txtAmountToAdd_TextChanged);
            // 
            // btnAddbyHand
            // 
            this.btnAddbyHand.AssociatedLabel = null;
            this.btnAddbyHand.AssociatedMenuName = null;
            this.btnAddbyHand.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnAddbyHand.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddbyHand.Location = new System.Drawing.Point(377, 110);
            this.btnAddbyHand.Name = "btnAddbyHand";
            this.btnAddbyHand.Required = false;
            this.btnAddbyHand.Size = new System.Drawing.Size(88, 23);
            this.btnAddbyHand.TabIndex = 3;
            this.btnAddbyHand.Text = "Add by &Hand";
            this.btnAddbyHand.UseVisualStyleBackColor = true;
            this.btnAddbyHand.Click += new System.EventHandler(this.btnAddbyHand_Click);
            // 
            // btnAddfromPump
            // 
            this.btnAddfromPump.AssociatedLabel = null;
            this.btnAddfromPump.AssociatedMenuName = null;
            this.btnAddfromPump.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnAddfromPump.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddfromPump.Location = new System.Drawing.Point(280, 110);
            this.btnAddfromPump.Name = "btnAddfromPump";
            this.btnAddfromPump.Required = false;
            this.btnAddfromPump.Size = new System.Drawing.Size(91, 23);
            this.btnAddfromPump.TabIndex = 2;
            this.btnAddfromPump.Text = "Add from &Pump";
            this.btnAddfromPump.UseVisualStyleBackColor = true;
            this.btnAddfromPump.Click += new System.EventHandler(this.btnAddfromPump_Click);
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.AutoSize = true;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(18, 6);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(57, 13);
            this.lblRequired.TabIndex = 2;
            this.lblRequired.Text = "* Required";
            this.lblRequired.Visible = false;
            // 
            // nPanel1
            // 
            this.nPanel1.AssociatedLabel = null;
            this.nPanel1.BackColor = System.Drawing.Color.Transparent;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.nPanel1.FixedHeight = 0;
            this.nPanel1.FixedWidth = 0;
            this.nPanel1.HeightFactor = 1D;
            this.nPanel1.Location = new System.Drawing.Point(0, 269);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Required = false;
            this.nPanel1.Size = new System.Drawing.Size(768, 10);
            this.nPanel1.TabIndex = 34;
            this.nPanel1.WidthFactor = 1D;
            // 
            // InventoryAddtoExistingUnits
            // 
            this.Name = "InventoryAddtoExistingUnits";
            this.dsInventoryBottle.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InventoryBottleDetails)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlGrids.ResumeLayout(false);
            this.pnlDetailGrid.ResumeLayout(false);
            this.pnlMasterGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.grpMaster.ResumeLayout(false);
            this.pnlMasterFooter.ResumeLayout(false);
            this.pnlDetailFooter.ResumeLayout(false);
            this.grpDetails.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// An overload that takes event-handler arguments and has an empty body. Calls to
        /// RetrieveBottles() with no arguments resolve to the override above.
        /// </summary>
        private void RetrieveBottles(object sender, EventArgs e)
        {
        }
    }
}

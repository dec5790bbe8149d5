/*
 * Shows a patient's single doses in a grid with a details panel below it, and lets the user edit
 * one dose at a time while an embedded SplitInventoryBreakdownCtrl keeps each dose's
 * split-inventory breakdown in step. Display takes a deep copy of the caller's dose collection,
 * fills the two combo boxes, counts the totals and binds the grid. After that, the
 * CurrencyManager's PositionChanged handler refreshes the detail labels and the breakdown for
 * whichever row is selected. The grid is bound either to the full collection or to a second
 * collection holding only unskipped doses, and each lookup into the full collection adds
 * iSkippedDoses to the grid position to bridge the two. Editing goes Edit, then Save or Cancel:
 * Edit snapshots the row, Save validates it and rebuilds its split, Cancel restores the snapshot,
 * and the BeginingEdit, EndingEdit and CurrentDoseBreakdownChanged events report each step to the
 * host.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using System.Data;

namespace Solsalio.Controls
{
  /// <summary>
  /// Several methods read the same fields (the grid position in cm, the offset iSkippedDoses and
  /// the edit snapshot CurrentEditSingleDose). MainSDIForm, ctCodeTables and cm stay null until
  /// Display has run, so grid and button events only do useful work after it.
  /// </summary>
  public class CurrentDoseBreakdownCtrl : System.Windows.Forms.UserControl
  {
    #region private data
    /// <summary>
    /// Passed with each method's own CALLER_NAME into every TortaraException, so the pushed call
    /// stack names this control.
    /// </summary>
    private string CLASS_NAME = "CurrentDoseBreakdownCtrl"; 
    /// <summary>
    /// Set to 23 by BindCDBGrid, which sizes arrColumnInfo from it.
    /// </summary>
    protected Int32 gridColumnCount = 0;

    /// <summary>
    /// Per-column layout handed to Grid.ResizeGridColumns. It is null until the first full bind,
    /// and UnbindControls uses that null to skip clearing detail-control bindings that were never
    /// attached.
    /// </summary>
    private ColumnInfo[] arrColumnInfo = null;
    /// <summary>
    /// Member order matches the arrColumnInfo slots filled in BindCDBGrid; for example,
    /// coliDoseNumber is member 3 and slot 3 holds DoseNumber, and colsSplitInventoryDescription is
    /// member 20, matching slot 20. The enum itself is not read in this class.
    /// </summary>
    private enum gridColumns
    {
      collID,
      collTransactionHdrId,
      coliPatientID,
      coliDoseNumber,
      coldteDoseDate,
      coldteTakeOnDate,
      coliDosedBy,
      coldblDoseAmount,
      coliInventoryUnitTypeId,
      coliDrugTypeId,
      coliPrimaryDoseTypeId,
      colbVoid,
      colsCurrentPhase,
      colbSpecialTakeout,
      coliDosesReturned,
      coliEmptiesReturned,
      colbSplitDose,
      colbSkipDose,
      coliExceptionTypeID,
      colbisTakeOut,
      colsSplitInventoryDescription,
      colPrimaryInvDispenseId
    }

    /// <summary>
    /// Manager of whichever collection the grid is currently bound to. Its Position indexes that
    /// collection, so reaching singleDoseCollection needs iSkippedDoses added. It is recreated on
    /// each RebindControls.
    /// </summary>
    protected CurrencyManager cm;
    /// <summary>
    /// Raised to true around programmatic writes to the bound dose and the form controls, and
    /// lowered again afterwards.
    /// </summary>
    private bool bIsLoading = false;
    /// <summary>
    /// Host form supplying appObject, from which the code tables and the current site location ID
    /// are read.
    /// </summary>
    private Tortara.Framework.Forms.SdiForm MainSDIForm = null;
    private DataSet InvUnitTypeDS = new DataSet();
    /// <summary>
    /// Caller's flag from Display; when it is true, BindCDBGrid keeps the Show Skipped Doses box
    /// visible.
    /// </summary>
    private bool bReturnedEarly = false;
        /// <summary>
        /// Open bottles passed into every split calculation and handed to the breakdown control as
        /// its bulk bottle collection.
        /// </summary>
        private OpenBottleCollection openBottleCollection;
        /// <summary>
        /// Recomputed by LoadTotalDisplay from unskipped doses only.
        /// </summary>
        private int iTotalDoses = 0;
        private int iTotalTO = 0;
        /// <summary>
        /// Performs the split-inventory calculations; Display replaces this default with the
        /// caller's collection.
        /// </summary>
        private DoseTypeCollection doseTypeCollection = new DoseTypeCollection();
        /// <summary>
        /// Last split computed by ValidateDoseAmounts. SwitchAllToBulk creates one here if none
        /// exists and sets its unit type.
        /// </summary>
        private Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory splitInventory;
        /// <summary>
        /// Created in RebindControls against the grid's current data source and attached to the
        /// detail controls in BindCDBGrid, so the text box, combos and check boxes follow the
        /// selected grid row.
        /// </summary>
        private Binding dteDoseDateBinding, dteDoseTakeOnDateBinding, iDoseNumberBinding, dblDoseAmountBinding, iInvUnitTypeBinding, iCDBDoseTypeBinding, chkTakeOutBinding, chkSkipDoseBinding;
        /// <summary>
        /// Clone of a dose taken when editing starts, or per dose inside SwitchAllToBulk. Cancel
        /// restores it, and CalculateSplitInventoryAmounts compares the form's values against it to
        /// decide whether anything was edited.
        /// </summary>
        private SingleDose CurrentEditSingleDose = new SingleDose();
        private Tortara.Framework.Common.CodeTable ctCodeTables = null;
        /// <summary>
        /// Working deep copy of the caller's doses, skipped ones included. Each index into it is a
        /// grid position plus iSkippedDoses.
        /// </summary>
        public SingleDoseCollection singleDoseCollection = new SingleDoseCollection();
        /// <summary>
        /// Filled by PopulateSkippedCollection with only the doses whose SkipDose is false; the
        /// grid binds to it while Show Skipped Doses is unchecked.
        /// </summary>
        private SingleDoseCollection singleDoseCollectionSkipped = new SingleDoseCollection();
        /// <summary>
        /// Example of the offset: doses [skipped, skipped, A, B] shown filtered give 2, so grid row
        /// 0 (A) maps to singleDoseCollection index 2. It is zero while skipped doses are shown.
        /// </summary>
        private int iSkippedDoses = 0;
        //when the skipped dose(s) are not displayed, this variable is used to keep track of the number of doses skipped...

        private String sCurrentInventoryBreakdown = "";
    #endregion

    #region properties and events
    /// <summary>
    /// Returns a true or false value indicating whether the form was successfully saved.
    /// </summary>
    public bool Saved = false;

    /// <summary>
    /// An event that is raised when the user levaes the control and makes changes to the dose breakdown (this will be when the breakdown changes or is saved).
    /// </summary>
    public event System.EventHandler CurrentDoseBreakdownChanged;
    /// <summary>
    /// An event that is raised when the control (and grid) changes to it's 'editing state'.  This is from saved --> editing
    /// </summary>
    public event System.EventHandler BeginingEdit;
    /// <summary>
    /// An event that is raised when the control (and grid) leaves it's 'editing state'.  This is from editing --> saved
    /// </summary>
    public event System.EventHandler EndingEdit;
    #endregion

    /// <summary>
    /// Only builds the child controls; nothing is shown until Display is called.
    /// </summary>
    public CurrentDoseBreakdownCtrl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The cleanup runs only on an explicit dispose with a designer container. It drops all event
    /// subscribers so the host is no longer referenced, then disposes the dataset and child
    /// components before the base class.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(disposing && components != null)
      {
        CurrentDoseBreakdownChanged = null;
        BeginingEdit = null;
        EndingEdit = null; 

        if(InvUnitTypeDS != null)
        {
          InvUnitTypeDS.Dispose();
        }

        components.Dispose();
      }
      base.Dispose(disposing);
    }

        /// <summary>
        /// Loads a dose list into the control, in a fixed order. The skipped filter and offset are
        /// set up before binding, and the combos are filled before BindCDBGrid copies their data
        /// sources into the grid's in-cell combo editors. Totals are counted from the copy, not
        /// from the caller's collection.
        /// </summary>
        public void Display(SingleDoseCollection pSingleDoseCollection, OpenBottleCollection pOpenBottleCollection, bool pReturnedEarly, Tortara.Framework.Forms.SdiForm poSdiForm, DoseTypeCollection poDoseTypeCollection)
        {
            String CALLER_NAME = "Display()";

            try
            {
                // Each new load starts unsaved and outside edit mode.
                Saved = false;
                btnCancel.Enabled = false;

                MainSDIForm = poSdiForm;
                this.doseTypeCollection = poDoseTypeCollection;
                // The code tables come from the host form, so poSdiForm has to be assigned before
                // LoadListsAndCombos runs.
                ctCodeTables = MainSDIForm.appObject.CodeTables;
                this.openBottleCollection = pOpenBottleCollection;

                //make a deep copy of the current single dose collection
                this.singleDoseCollection = pSingleDoseCollection.Clone();
                // Fills the unskipped-only list and sets iSkippedDoses from the new copy before
                // the grid binds to either collection.
                PopulateSkippedCollection();

                this.bReturnedEarly = pReturnedEarly;

                LoadListsAndCombos();
                LoadTotalDisplay();
                BindCDBGrid();

                this.pnlDetails.Focus();
            }
            catch (TortaraException methaEx)
            {
                // A TortaraException already carries a call stack, so this method's name is pushed
                // onto it and the same exception is rethrown. SQL errors and any other exception
                // are wrapped in a new TortaraException below. The other methods here follow the
                // same pattern.
                methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
                throw methaEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
            }
        }



        /// <summary>
        /// Fills the inventory unit type and dose type combos from the code tables through
        /// BindComboBox. BindCDBGrid later reuses their DataSource for the grid's in-cell combos,
        /// which display description and store id.
        /// </summary>
        private void LoadListsAndCombos()
    {
      String CALLER_NAME = "LoadListsAndCombos()"; 
      try
      {
        // set up the Inventory Unit Type combo box
        ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboInvUnitType, 64);
        // set up the Dose Type combo box
        ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboCDBDoseType, 60);
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        throw methaEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
      }
    }

    /// <summary>
    /// Picks the grid's data source from the Show Skipped Doses box, then builds cm and the Binding
    /// objects over that same source. The grid and the detail controls therefore share one
    /// position.
    /// </summary>
    private void RebindControls()
    {
      String CALLER_NAME = "RebindControls()";
      try
      {
        if(chkShowSkippedDoses.Checked)
        {
          // The full list is bound, so grid positions already equal singleDoseCollection indexes
          // and no offset applies.
          iSkippedDoses = 0;
          grdCDB.DataSource = singleDoseCollection;
        }
        else 
        {
          //this function is used to remove the skipped doses from the singleDoseCollection so the arrays do not get out of order...
          PopulateSkippedCollection();
          grdCDB.DataSource = singleDoseCollectionSkipped;
        }
        cm = null;
        // BindingContext hands back the one CurrencyManager used by every binding on this source,
        // which is why the detail controls move with the grid.
        cm = (CurrencyManager)this.BindingContext[(SingleDoseCollection)grdCDB.DataSource];
        // make sure their is only one position changed event
        cm.PositionChanged -= new EventHandler(cm_PositionChanged);
        cm.PositionChanged += new EventHandler(cm_PositionChanged);

        // Only created here; BindCDBGrid adds them to the controls after UnbindControls has
        // cleared the previous ones.
        dblDoseAmountBinding = new Binding("Text", (SingleDoseCollection)grdCDB.DataSource, "DoseAmount");
        iInvUnitTypeBinding = new Binding("SelectedValue", (SingleDoseCollection)grdCDB.DataSource, "InventoryUnitTypeId");
        iCDBDoseTypeBinding = new Binding("SelectedValue", (SingleDoseCollection)grdCDB.DataSource, "PrimaryDoseTypeId");
        chkTakeOutBinding = new Binding("Checked", (SingleDoseCollection)grdCDB.DataSource, "TakeOut");
        chkSkipDoseBinding = new Binding("Checked", (SingleDoseCollection)grdCDB.DataSource, "SkipDose");
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        throw methaEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
      }
    }

    /// <summary>
    /// Rebuilds the unskipped-only list and the skipped count from singleDoseCollection. Example:
    /// SkipDose flags [true, false, true, false] leave two entries and set iSkippedDoses to 2. An
    /// empty collection gives an empty list and zero.
    /// </summary>
    private void PopulateSkippedCollection()
    {
      string CALLER_NAME = "PopulateSkippedCollection()";
      try
      {
        singleDoseCollectionSkipped.Clear();
        iSkippedDoses = 0;

        foreach(SingleDose sd in singleDoseCollection)
        {
          if(sd.SkipDose == false)
          {
            singleDoseCollectionSkipped.AddNew(sd);
          }
          else
          {
            iSkippedDoses ++;
          } 
        }
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        throw methaEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
      }
    }

    /// <summary>
    /// Counts doses, and take-outs among them, over unskipped doses only, then writes both to the
    /// footer labels. Example: four doses with one skipped and two of the rest marked TakeOut give
    /// 3 doses and 2 take-outs.
    /// </summary>
    private void LoadTotalDisplay()
    {
      string CALLER_NAME = "LoadTotalDisplay()";
      try
      {
        iTotalDoses = 0;
        iTotalTO = 0;
        foreach(SingleDose sd in singleDoseCollection)
        {
          if(sd.SkipDose == false)
          {
            if(sd.TakeOut == true)
            {
              iTotalTO = iTotalTO + 1;
            }
            iTotalDoses = iTotalDoses + 1;
          }
        }
        lblTotalDoses.Text = iTotalDoses.ToString();
        lblTotalTO.Text = iTotalTO.ToString();
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        throw methaEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
      }
    }

    /// <summary>
    /// Runs whenever the bound position moves. It selects the matching grid row, refreshes the date
    /// and number labels, and rebuilds the split breakdown for the dose at cm.Position +
    /// iSkippedDoses. Being an event handler, it shows errors instead of rethrowing them.
    /// </summary>
    protected void cm_PositionChanged(object sender, EventArgs e)
    {
      String CALLER_NAME = "cm_PositionChanged()"; 
      try
      {
        // this determines what row is being selected.     
        grdCDB.SelectedRows.Clear();
                // A row is selected only when the position lies inside the grid's rows; a position
                // of -1 or one past the last row would fail the index.
                if (cm.Position >= 0 && grdCDB.DataRows.Count > 0 && cm.Position < grdCDB.DataRows.Count)
                {  // if nothing is being selected, you will get an error.  Don't allow this to occur.
                    grdCDB.SelectedRows.Add(grdCDB.DataRows[cm.Position]);
                }
        this.bIsLoading = true;
        
        // With no current row (position -1), the labels and breakdown are left as they were.
        if(cm.Position >= 0) 
        {
          this.UpdateDataFieldsFromGridRow();

          // The breakdown control first receives the dose's stored split;
          // CalculateSplitInventoryAmounts, called with refresh true, then rebuilds that first
          // split entry and may replace it.
          ctrlSplitInventoryBreakdown.SplitInventoryObject = singleDoseCollection[cm.Position + iSkippedDoses].splitInventoryCollection[0];
          CalculateSplitInventoryAmounts((double)singleDoseCollection[cm.Position + iSkippedDoses].DoseAmount, (int)singleDoseCollection[cm.Position + iSkippedDoses].PrimaryDoseTypeId, (int)singleDoseCollection[cm.Position + iSkippedDoses].InventoryUnitTypeId, (int)singleDoseCollection[cm.Position + iSkippedDoses].DrugTypeId, true, cm.Position);
        }
        this.bIsLoading = false;
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        Error.Show(methaEx);
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        Error.Show(new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, CALLER_NAME, ex));
      }
    }

    /// <summary>
    /// Copies the first selected grid row's DoseDate, TakeOnDate and DoseNumber into the detail
    /// labels. The dates pass through ToString and Convert.ToDateTime and are shown in the current
    /// culture's short date form. Nothing changes when no row is selected.
    /// </summary>
    private void UpdateDataFieldsFromGridRow()
    {
        string CALLER_NAME = "UpdateDataFieldsFromGridRow";
        try
        {
            if (grdCDB.SelectedRows.Count > 0)
            {
                Xceed.Grid.DataRow dr = (Xceed.Grid.DataRow)grdCDB.SelectedRows[0];
                lblDoseDate.Text = Convert.ToDateTime(((object)dr.Cells["DoseDate"].Value).ToString()).ToShortDateString();
                lblDoseTakeOnDate.Text = Convert.ToDateTime(((object)dr.Cells["TakeOnDate"].Value).ToString()).ToShortDateString();
                lblDoseNumber.Text = dr.Cells["DoseNumber"].Value.ToString();
            }
        }
        catch (TortaraException methaEx)
        {
            methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
            throw methaEx;
        }
        catch (Microsoft.Data.SqlClient.SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
        }
    }



    /// <summary>
    /// Rebuilds the grid and the detail bindings from scratch in order (reset, unbind, rebind, lay
    /// out the columns), then shows the first row's breakdown. It returns at once, leaving the
    /// previous grid in place, when singleDoseCollection is empty. It also runs each time Show
    /// Skipped Doses is toggled.
    /// </summary>
    private void BindCDBGrid()
    {
        string CALLER_NAME = "BindCDBGrid()";
        try
        {
            if (singleDoseCollection.Count <= 0)
            {
                return;
            }
            // Paired with the EndInit further down, so all the column changes are applied as one
            // batch.
            grdCDB.BeginInit();
            ResetGrid();
            UnbindControls();
            RebindControls();

            // Setting position 0 still leaves -1 when the bound list is empty, for example when
            // every dose is skipped and the filtered list is shown; the check below handles that.
            cm.Position = 0;
            if (cm.Position == -1)
            {   //we have no records to can't bind all these fields...
                // The box stays visible so the user can switch the skipped doses back into view.
                chkShowSkippedDoses.Visible = true;
                btnEditSave.Enabled = false;
                return;
            }

            // Slots are filled by column index below; a slot that is never assigned keeps its
            // default values.
            gridColumnCount = 23;
            arrColumnInfo = new ColumnInfo[gridColumnCount];
            // This first group describes columns kept hidden at zero width. The next group
            // describes the visible columns, where Inventory Split alone takes 100 percent width.
            arrColumnInfo[0].columnDBName = "ID"; arrColumnInfo[0].columnVisible = false; arrColumnInfo[0].columnDisplayIndex = 0; arrColumnInfo[0].columnDisplayWidth = 0; arrColumnInfo[0].columnDisplayWidthPercent = 0;
            arrColumnInfo[1].columnDBName = "TransactionHdrId"; arrColumnInfo[1].columnVisible = false; arrColumnInfo[1].columnDisplayIndex = 1; arrColumnInfo[1].columnDisplayWidth = 0; arrColumnInfo[1].columnDisplayWidthPercent = 0;
            arrColumnInfo[2].columnDBName = "PatientID"; arrColumnInfo[2].columnVisible = false; arrColumnInfo[2].columnDisplayIndex = 2; arrColumnInfo[2].columnDisplayWidth = 0; arrColumnInfo[2].columnDisplayWidthPercent = 0;
            arrColumnInfo[4].columnDBName = "DoseDate"; arrColumnInfo[4].columnVisible = false; arrColumnInfo[4].columnDisplayIndex = 3; arrColumnInfo[4].columnDisplayWidth = 0; arrColumnInfo[4].columnDisplayWidthPercent = 0;
            arrColumnInfo[6].columnDBName = "DosedBy"; arrColumnInfo[6].columnVisible = false; arrColumnInfo[6].columnDisplayIndex = 4; arrColumnInfo[6].columnDisplayWidth = 0; arrColumnInfo[6].columnDisplayWidthPercent = 0;
            arrColumnInfo[9].columnDBName = "DrugTypeId"; arrColumnInfo[9].columnVisible = false; arrColumnInfo[9].columnDisplayIndex = 5; arrColumnInfo[9].columnDisplayWidth = 0; arrColumnInfo[9].columnDisplayWidthPercent = 0;
            arrColumnInfo[11].columnDBName = "Void"; arrColumnInfo[11].columnVisible = false; arrColumnInfo[11].columnDisplayIndex = 6; arrColumnInfo[11].columnDisplayWidth = 0; arrColumnInfo[11].columnDisplayWidthPercent = 0;
            arrColumnInfo[12].columnDBName = "CurrentPhase"; arrColumnInfo[12].columnVisible = false; arrColumnInfo[12].columnDisplayIndex = 7; arrColumnInfo[12].columnDisplayWidth = 0; arrColumnInfo[12].columnDisplayWidthPercent = 0;
            arrColumnInfo[14].columnDBName = "DosesReturned"; arrColumnInfo[14].columnVisible = false; arrColumnInfo[14].columnDisplayIndex = 8; arrColumnInfo[14].columnDisplayWidth = 0; arrColumnInfo[14].columnDisplayWidthPercent = 0;
            arrColumnInfo[15].columnDBName = "EmptiesReturned"; arrColumnInfo[15].columnVisible = false; arrColumnInfo[15].columnDisplayIndex = 9; arrColumnInfo[15].columnDisplayWidth = 0; arrColumnInfo[15].columnDisplayWidthPercent = 0;
            arrColumnInfo[16].columnDBName = "SplitDose"; arrColumnInfo[16].columnVisible = false; arrColumnInfo[16].columnDisplayIndex = 10; arrColumnInfo[16].columnDisplayWidth = 0; arrColumnInfo[16].columnDisplayWidthPercent = 0;
            arrColumnInfo[18].columnDBName = "ExceptionTypeID"; arrColumnInfo[18].columnVisible = false; arrColumnInfo[18].columnDisplayIndex = 11; arrColumnInfo[18].columnDisplayWidth = 0; arrColumnInfo[18].columnDisplayWidthPercent = 0;

            // Each statement that sets up an editable field also attaches its prepared Binding to
            // the matching detail control. This makes DoseAmount, InventoryUnitTypeId,
            // PrimaryDoseTypeId, TakeOut and SkipDose editable in the panel below the grid.
            arrColumnInfo[5].columnDBName = "TakeOnDate"; arrColumnInfo[5].columnDisplayIndex = 12; arrColumnInfo[5].columnDisplayWidth = 0; arrColumnInfo[5].columnLabel = "Take On Date"; arrColumnInfo[5].columnVisible = true; arrColumnInfo[5].columnDisplayWidthPercent = 0;
            arrColumnInfo[3].columnDBName = "DoseNumber"; arrColumnInfo[3].columnDisplayIndex = 13; arrColumnInfo[3].columnDisplayWidth = 0; arrColumnInfo[3].columnLabel = "Dose #"; arrColumnInfo[3].columnVisible = true; arrColumnInfo[3].columnDisplayWidthPercent = 0;
            arrColumnInfo[7].columnDBName = "DoseAmount"; arrColumnInfo[7].columnDisplayIndex = 14; arrColumnInfo[7].columnDisplayWidth = 0; arrColumnInfo[7].columnLabel = "Dose Amount"; arrColumnInfo[7].columnVisible = true; arrColumnInfo[7].columnDisplayWidthPercent = 0; txtDoseAmount.DataBindings.Add(dblDoseAmountBinding);
            arrColumnInfo[8].columnDBName = "InventoryUnitTypeId"; arrColumnInfo[8].columnDisplayIndex = 15; arrColumnInfo[8].columnDisplayWidth = 0; arrColumnInfo[8].columnLabel = "Inventory Unit"; arrColumnInfo[8].columnVisible = true; arrColumnInfo[8].columnDisplayWidthPercent = 0; cboInvUnitType.DataBindings.Add(iInvUnitTypeBinding);
            arrColumnInfo[10].columnDBName = "PrimaryDoseTypeId"; arrColumnInfo[10].columnDisplayIndex = 16; arrColumnInfo[10].columnDisplayWidth = 0; arrColumnInfo[10].columnLabel = "Dose Description"; arrColumnInfo[10].columnVisible = true; arrColumnInfo[10].columnDisplayWidthPercent = 0; cboCDBDoseType.DataBindings.Add(iCDBDoseTypeBinding);
            arrColumnInfo[20].columnDBName = "SplitInventoryDescription"; arrColumnInfo[20].columnDisplayIndex = 17; arrColumnInfo[20].columnDisplayWidth = 0; arrColumnInfo[20].columnLabel = "Inventory Split"; arrColumnInfo[20].columnVisible = true; arrColumnInfo[20].columnDisplayWidthPercent = 100;
            arrColumnInfo[19].columnDBName = "TakeOut"; arrColumnInfo[19].columnDisplayIndex = 18; arrColumnInfo[19].columnDisplayWidth = 0; arrColumnInfo[19].columnLabel = "TO"; arrColumnInfo[19].columnVisible = true; arrColumnInfo[19].columnDisplayWidthPercent = 0; chkTakeOut.DataBindings.Add(chkTakeOutBinding);
            arrColumnInfo[13].columnDBName = "SpecialTakeout"; arrColumnInfo[13].columnDisplayIndex = 19; arrColumnInfo[13].columnDisplayWidth = 0; arrColumnInfo[13].columnLabel = "STO"; arrColumnInfo[13].columnVisible = true; arrColumnInfo[13].columnDisplayWidthPercent = 0;
            arrColumnInfo[17].columnDBName = "SkipDose"; arrColumnInfo[17].columnDisplayIndex = 20; arrColumnInfo[17].columnDisplayWidth = 0; arrColumnInfo[17].columnLabel = "Skip"; arrColumnInfo[17].columnVisible = true; arrColumnInfo[17].columnDisplayWidthPercent = 0; chkSkipDose.DataBindings.Add(chkSkipDoseBinding);

            // Columns are looked up by name, so these names have to match the property names of
            // the bound SingleDose items.
            grdCDB.Columns["ID"].Visible = false;
            grdCDB.Columns["TransactionHdrId"].Visible = false;
            grdCDB.Columns["PatientID"].Visible = false;
            grdCDB.Columns["DoseDate"].Visible = false;
            grdCDB.Columns["DosedBy"].Visible = false;
            grdCDB.Columns["DrugTypeId"].Visible = false;
            grdCDB.Columns["Void"].Visible = false;
            grdCDB.Columns["CurrentPhase"].Visible = false;
            grdCDB.Columns["DosesReturned"].Visible = false;
            grdCDB.Columns["EmptiesReturned"].Visible = false;
            grdCDB.Columns["SplitDose"].Visible = false;
            grdCDB.Columns["ExceptionTypeID"].Visible = false;

            // The VisibleIndex values 0 to 8 below fix the on-screen order of the nine shown
            // columns.
            grdCDB.Columns["TakeOnDate"].Visible = true;
            grdCDB.Columns["TakeOnDate"].Title = "Take On Date";
            // set column visual properties
            grdCDB.Columns["TakeOnDate"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
            grdCDB.Columns["TakeOnDate"].VisibleIndex = 0;
            // set up the formatting properties
            grdCDB.Columns["TakeOnDate"].FormatProvider = DateTimeFormatInfo.CurrentInfo;
            // With the current culture's DateTimeFormatInfo, "d" renders Take On Date as a short
            // date, matching the detail labels.
            grdCDB.Columns["TakeOnDate"].FormatSpecifier = "d";

            grdCDB.Columns["DoseNumber"].Visible = true;
            grdCDB.Columns["DoseNumber"].Title = "Dose #";
            // set column visual properties
            grdCDB.Columns["DoseNumber"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
            grdCDB.Columns["DoseNumber"].VisibleIndex = 1;

            grdCDB.Columns["DoseAmount"].Visible = true;
            grdCDB.Columns["DoseAmount"].Title = "Dose Amount";
            // set column visual properties
            grdCDB.Columns["DoseAmount"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
            grdCDB.Columns["DoseAmount"].VisibleIndex = 2;

            grdCDB.Columns["InventoryUnitTypeId"].Visible = true;
            grdCDB.Columns["InventoryUnitTypeId"].Title = "Inventory Type";
            // set column visual properties
            grdCDB.Columns["InventoryUnitTypeId"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
            // set up the combo box
            Xceed.Grid.Editors.GridComboBox oInvUnitTypeComboBox = new Xceed.Grid.Editors.GridComboBox();
            // The in-cell combo shares the detail combo's data source, so each grid cell shows the
            // description for its stored id.
            oInvUnitTypeComboBox.DataSource = cboInvUnitType.DataSource;
            oInvUnitTypeComboBox.DisplayMember = "description";
            oInvUnitTypeComboBox.ValueMember = "id";
            grdCDB.Columns["InventoryUnitTypeId"].CellEditor = oInvUnitTypeComboBox;
            grdCDB.Columns["InventoryUnitTypeId"].CellViewer = oInvUnitTypeComboBox;
            grdCDB.Columns["InventoryUnitTypeId"].VisibleIndex = 3;

            grdCDB.Columns["PrimaryDoseTypeId"].Visible = true;
            grdCDB.Columns["PrimaryDoseTypeId"].Title = "Dose Type";
            // set column visual properties
            grdCDB.Columns["PrimaryDoseTypeId"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
            // set up the combo box
            Xceed.Grid.Editors.GridComboBox oDoseTypeComboBox = new Xceed.Grid.Editors.GridComboBox();
            oDoseTypeComboBox.DataSource = cboCDBDoseType.DataSource;
            oDoseTypeComboBox.DisplayMember = "description";
            oDoseTypeComboBox.ValueMember = "id";
            grdCDB.Columns["PrimaryDoseTypeId"].CellEditor = oDoseTypeComboBox;
            grdCDB.Columns["PrimaryDoseTypeId"].CellViewer = oDoseTypeComboBox;
            grdCDB.Columns["PrimaryDoseTypeId"].VisibleIndex = 4;

            grdCDB.Columns["SplitInventoryDescription"].Visible = true;
            grdCDB.Columns["SplitInventoryDescription"].Title = "Inventory Split";
            // set column visual properties
            grdCDB.Columns["SplitInventoryDescription"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
            grdCDB.Columns["SplitInventoryDescription"].VisibleIndex = 5;

            grdCDB.Columns["TakeOut"].Visible = true;
            grdCDB.Columns["TakeOut"].Title = "TO";
            grdCDB.Columns["TakeOut"].VisibleIndex = 6;

            grdCDB.Columns["SpecialTakeout"].Visible = true;
            grdCDB.Columns["SpecialTakeout"].Title = "STO";
            grdCDB.Columns["SpecialTakeout"].VisibleIndex = 7;

            grdCDB.Columns["SkipDose"].Visible = true;
            grdCDB.Columns["SkipDose"].Title = "Skip";
            grdCDB.Columns["SkipDose"].VisibleIndex = 8;

            // We no longer need to display these fields...
            grdCDB.Columns["PrimaryInvDispenseId"].Visible = false;
            
            // Closes the batch before the columns are sized, because sizing needs the final column
            // set.
            grdCDB.EndInit();
            Grid.ResizeGridColumns(arrColumnInfo, grdCDB, 10);

            // With refresh false, the stored split is shown without being replaced. This call
            // covers the first row, for which no PositionChanged event fires during binding.
            if (cm.Position >= 0)  //can only do this if we have a selected row
            {
                //this function won't fire unless the cm_PositionChanged method is triggered...
                CalculateSplitInventoryAmounts((double)singleDoseCollection[cm.Position + iSkippedDoses].DoseAmount, (int)singleDoseCollection[cm.Position + iSkippedDoses].PrimaryDoseTypeId, (int)singleDoseCollection[cm.Position + iSkippedDoses].InventoryUnitTypeId, (int)singleDoseCollection[cm.Position + iSkippedDoses].DrugTypeId, false, cm.Position); 
            }
            else
            {
                this.btnEditSave.Enabled = false;
            }

            // When the patient returned early, the skipped-dose toggle is offered. Otherwise it is
            // hidden unless the user has already turned it on.
            if(bReturnedEarly == true) 
            {
              chkShowSkippedDoses.Visible = true;
            }
            else 
            {
              if(!chkShowSkippedDoses.Checked) 
              {
                chkShowSkippedDoses.Checked = false;
                chkShowSkippedDoses.Visible = false;
              }
            }

            // Fills the detail labels for whichever row the earlier position change selected, if
            // any.
            UpdateDataFieldsFromGridRow();
        }
        catch (TortaraException methaEx)
        {
            methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
            throw methaEx;
        }
        catch (Microsoft.Data.SqlClient.SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
        }
    }

    /// <summary>
    /// Computes a fresh split for the given amount, dose type, unit type and drug type at the
    /// current site, then wires the breakdown control to the dose's first split entry. A dose type
    /// of zero or less leaves the breakdown control cleared and changes nothing. With
    /// bRefreshControl true, the first split entry is replaced: by the new split if any form value
    /// differs from the CurrentEditSingleDose snapshot, otherwise by the control's current object.
    /// </summary>
    private void CalculateSplitInventoryAmounts(double dblDoseAmount, int iDoseTypeID, int iInvUnitTypeID, int iDrugTypeID, bool bRefreshControl, int position)
    {
      string CALLER_NAME = "CalculateSplitInventoryAmounts()";
      try
      {
        // This placeholder is replaced by the calculation result whenever the dose type is above
        // zero.
        SplitInventory NewSplitInfo = new SplitInventory(MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);
        ctrlSplitInventoryBreakdown.Clear();

        if (iDoseTypeID <= 0)
        {
          return;
        }
        NewSplitInfo = doseTypeCollection.CalculateSplitInventory(dblDoseAmount, iDoseTypeID, iInvUnitTypeID, iDrugTypeID, openBottleCollection, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);

        if(bRefreshControl)
        {
          // CalculateSplitInventoryAmounts() is only called when we're populating the grid from the database or the collection...
          if(singleDoseCollection[position + iSkippedDoses].splitInventoryCollection.Count > 0) 
          {
            singleDoseCollection[position + iSkippedDoses].splitInventoryCollection.RemoveAt(0);
          }

          // It appears that a new split breakdown is going to be created, but we also need to determine if the user has actually
          // changed any values!  This is a simple algorithm based on comparing the data held in memory to the data being shown on the
          // form to determine if a change has actually occurred...
          if(txtDoseAmount.Text != CurrentEditSingleDose.DoseAmount.ToString() || Convert.ToInt16(cboInvUnitType.SelectedValue) != Convert.ToInt16(CurrentEditSingleDose.InventoryUnitTypeId) || Convert.ToInt16(cboCDBDoseType.SelectedValue) != Convert.ToInt16(CurrentEditSingleDose.PrimaryDoseTypeId) || chkSkipDose.Checked != CurrentEditSingleDose.SkipDose || chkTakeOut.Checked != CurrentEditSingleDose.TakeOut)
          {
            // A change was detected, so the dose takes the new split and its description text,
            // which the Inventory Split column shows.
            singleDoseCollection[position + iSkippedDoses].SplitInventoryDescription = NewSplitInfo.SplitInvDescription();
            singleDoseCollection[position + iSkippedDoses].splitInventoryCollection.Add(NewSplitInfo);
          }
          else 
          {
            // No change was detected, so the object already shown in the breakdown control goes
            // back into the emptied first slot.
            singleDoseCollection[cm.Position + iSkippedDoses].splitInventoryCollection.Add(ctrlSplitInventoryBreakdown.SplitInventoryObject);
          }

        }

        // From here, the breakdown control edits the dose's first split entry, and its events send
        // changes back through SplitInventoryChanged and TotalAmountChanged.
        ctrlSplitInventoryBreakdown.SplitInventoryObject = singleDoseCollection[cm.Position + iSkippedDoses].splitInventoryCollection[0];
        ctrlSplitInventoryBreakdown.SplitInventoryBreakdown += SplitInventoryChanged;
        ctrlSplitInventoryBreakdown.OnTotalDoseAmountChange += TotalAmountChanged;
        ctrlSplitInventoryBreakdown.BulkBottleCollection = openBottleCollection;
        ctrlSplitInventoryBreakdown.SiteID = MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID;
        ctrlSplitInventoryBreakdown.MainSDIForm = MainSDIForm;
        ctrlSplitInventoryBreakdown.DoseTypeCollection = doseTypeCollection;
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        throw methaEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
      }
    }

    /// <summary>
    /// Copies the description, total dose amount and primary dose type from the breakdown control's
    /// split object back into the selected dose, so the grid row and the bound fields reflect edits
    /// made in the breakdown.
    /// </summary>
    private void SplitInventoryChanged()
    {
      string CALLER_NAME = "SplitInventoryDescriptionChanged()";
      try
      {
        // set the binding before updating item 0 of the splitInventoryCollection.
        // otherwise the binding will not work and as such not set the database item.
        this.bIsLoading = true;
        singleDoseCollection[cm.Position + iSkippedDoses].SplitInventoryDescription = ctrlSplitInventoryBreakdown.SplitInventoryObject.SplitInvDescription();
        singleDoseCollection[cm.Position + iSkippedDoses].DoseAmount = ctrlSplitInventoryBreakdown.SplitInventoryObject.TotalDoseAmount;
        singleDoseCollection[cm.Position + iSkippedDoses].PrimaryDoseTypeId = ctrlSplitInventoryBreakdown.SplitInventoryObject.PrimaryDoseTypeId;
        this.bIsLoading = false;
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        throw methaEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
      }
    }

    /// <summary>
    /// Mirrors the breakdown's total into the dose amount box. The text is read from the control's
    /// split object, not from the argument.
    /// </summary>
    private void TotalAmountChanged(double dTotalAmount)
    {
      string CALLER_NAME = "TotalAmountChanged()";
      try
      {
        this.bIsLoading = true;
        
        txtDoseAmount.Text = ctrlSplitInventoryBreakdown.SplitInventoryObject.TotalDoseAmount.ToString();  

        this.bIsLoading = false;
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        throw methaEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
      }
    }

    /// <summary>
    /// Empties the grid of its data source, columns and grouping inside one init batch, then leaves
    /// it editable and sortable for BindCDBGrid to fill again.
    /// </summary>
    private void ResetGrid()
    {
      string CALLER_NAME = "ResetGrid()";
      try
      {
        grdCDB.BeginInit();

        grdCDB.DataSource = null;
        grdCDB.Columns.Clear();
        grdCDB.GroupTemplates.Clear();

        grdCDB.ReadOnly = false;
        this.columnManagerRow1.AllowSort = true;

        grdCDB.EndInit();
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        throw methaEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
      }
    }

    /// <summary>
    /// Returns true when the amount box is empty, or when the split computed for that amount, the
    /// selected dose type and the row's drug type at the current site is valid. Otherwise it tells
    /// the user and returns false, so Save stays in edit mode. The computed split is kept in
    /// splitInventory.
    /// </summary>
    private bool ValidateDoseAmounts()
    {
      string CALLER_NAME = "ValidateDoseAmounts()";
      try
      {
        if(txtDoseAmount.Text.Length > 0)
        {
          splitInventory = doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDoseAmount.Text), (int)Convert.ToInt16(cboCDBDoseType.SelectedValue), (int)Convert.ToInt16(singleDoseCollection[cm.Position + iSkippedDoses].DrugTypeId), MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);
          if(splitInventory.isValid == false)
          {
            MessageBox.Show("The dose amount you have entered for the Dose Amount (" + txtDoseAmount.Text + ") is not valid for the current Dose Type/Drug Type combination. Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
          }

        }
     
        return true;
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        throw methaEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
      }
    }

    /// <summary>
    /// Always clears the grid's bindings. The detail controls' bindings are cleared only once
    /// arrColumnInfo exists, which is after a first complete BindCDBGrid has attached them.
    /// </summary>
    public virtual void UnbindControls()
    {
      string CALLER_NAME = "UnbindControls()";
      try 
      {
        grdCDB.DataBindings.Clear();

        if(arrColumnInfo != null) 
        {
          lblDoseDate.DataBindings.Clear();
          lblDoseTakeOnDate.DataBindings.Clear();
          lblDoseNumber.DataBindings.Clear();
          txtDoseAmount.DataBindings.Clear();
          cboInvUnitType.DataBindings.Clear();
          cboCDBDoseType.DataBindings.Clear();
          chkSkipDose.DataBindings.Clear();
          chkTakeOut.DataBindings.Clear();
        }
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        throw methaEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
      }
    }

    /// <summary>
    /// One button switches modes by its caption: "Edit", or the designer's "E&amp;dit", enters edit
    /// mode, and any other caption is treated as Save. During editing the grid is disabled, so the
    /// position, and with it the row being edited, cannot move until Save or Cancel.
    /// </summary>
    private void btnEditSave_Click(object sender, EventArgs e)
    {
      String CALLER_NAME = "btnEditSave_Click()";
      try
      {
        if (btnEditSave.Text == "Edit" || btnEditSave.Text == "E&dit")
        {
          btnEditSave.Text = "Save";
          // This snapshot drives both Cancel's restore and the change test in
          // CalculateSplitInventoryAmounts.
          this.CurrentEditSingleDose = (SingleDose)singleDoseCollection[cm.Position + iSkippedDoses].Clone();
          grdCDB.Enabled = false;
          btnCancel.Enabled = true;

          txtDoseAmount.Enabled = true;
          cboInvUnitType.Enabled = true;
          cboCDBDoseType.Enabled = true;
          chkSkipDose.Enabled = true;
          chkTakeOut.Enabled = true;

          ctrlSplitInventoryBreakdown.Enabled = true;
          // Switching all doses to bulk is blocked while a single row is being edited.
          btnSwitchToBulk.Enabled = false;

          // indicate we are changing the neccessary information
          if (BeginingEdit != null)
          {
            BeginingEdit(this, new System.EventArgs());
          }
        }
        else 
        {
          // An invalid amount shows a message and leaves every control in edit mode.
          if(ValidateDoseAmounts() == true) 
          {
            // The selected dose's split is rebuilt before the totals are recounted from the
            // updated flags.
            UpdateSingleDoseCollection(cm.Position);

            //populate total doses and total TO because they were placed in this control by the calling method...
            LoadTotalDisplay();

            btnEditSave.Text = "Edit";
            grdCDB.Enabled = true;
            btnCancel.Enabled = false;

            txtDoseAmount.Enabled = false;
            cboInvUnitType.Enabled = false;
            cboCDBDoseType.Enabled = false;
            chkSkipDose.Enabled = false;
            chkTakeOut.Enabled = false;

            ctrlSplitInventoryBreakdown.Enabled = false;

            // Saved tells the host that a save happened. The change event is raised with the
            // event's own delegate as its sender argument, not this control.
            this.Saved = true;
            if(CurrentDoseBreakdownChanged != null)
            {
              CurrentDoseBreakdownChanged(CurrentDoseBreakdownChanged, new System.EventArgs());
            }

            // with the SAVE function, the end the editing and call appropriate events...
            if(EndingEdit != null)
            {
              EndingEdit(this, new System.EventArgs());
            }

            btnSwitchToBulk.Enabled = true;
          }
        }
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        Error.Show(methaEx);
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        Error.Show(new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, CALLER_NAME, ex));
      }
    }

    /// <summary>
    /// Recomputes the split for the dose at position + iSkippedDoses. When
    /// sCurrentInventoryBreakdown equals that dose's description, the first split is removed,
    /// recalculated, copied back through SplitInventoryChanged, and the control's object is added
    /// again; otherwise only the recalculation runs. bIsLoading is lowered before
    /// SplitInventoryChanged, which sets and clears it itself.
    /// </summary>
    private void UpdateSingleDoseCollection(int position)
    {
      string CALLER_NAME = "UpdateSingleDoseCollection()";
      try
      {
        this.bIsLoading = true;

        if(sCurrentInventoryBreakdown == singleDoseCollection[position + iSkippedDoses].SplitInventoryDescription)
        {
          // call this and create a new one as the amount may have changed!
          singleDoseCollection[position + iSkippedDoses].splitInventoryCollection.Remove(singleDoseCollection[position].splitInventoryCollection[0]); // split information has changed - refresh so error is not raised.

          CalculateSplitInventoryAmounts((double)singleDoseCollection[position + iSkippedDoses].DoseAmount, (int)singleDoseCollection[position + iSkippedDoses].PrimaryDoseTypeId, (int)singleDoseCollection[position + iSkippedDoses].InventoryUnitTypeId, (int)singleDoseCollection[position + iSkippedDoses].DrugTypeId, true, position);

          this.bIsLoading = false;
          SplitInventoryChanged();

          singleDoseCollection[position + iSkippedDoses].splitInventoryCollection.Add(ctrlSplitInventoryBreakdown.SplitInventoryObject);
        }
        else
        {
          CalculateSplitInventoryAmounts((double)singleDoseCollection[position + iSkippedDoses].DoseAmount, (int)singleDoseCollection[position + iSkippedDoses].PrimaryDoseTypeId, (int)singleDoseCollection[position + iSkippedDoses].InventoryUnitTypeId, (int)singleDoseCollection[position + iSkippedDoses].DrugTypeId, true, position);
        }
        // Reset after every call so each comparison starts from the same value.
        sCurrentInventoryBreakdown = "";
        this.bIsLoading = false;
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        throw methaEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
      }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      String CALLER_NAME = "btnClose_Click()";
      try
      {
        Cancel();
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        Error.Show(methaEx);
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        Error.Show(new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, CALLER_NAME, ex));
      }
    }

        /// <summary>
        /// Swaps the snapshot back into both collections at cm.Position + iSkippedDoses, writes its
        /// values into the detail controls, leaves edit mode and raises EndingEdit. It relies on a
        /// prior Edit, since CurrentEditSingleDose starts as a new, empty SingleDose.
        /// </summary>
        public void Cancel()
        {
            string CALLER_NAME = "Cancel";
            try
            {
                this.Saved = false;

                //put old values back...
                singleDoseCollection.Remove(singleDoseCollection[cm.Position + iSkippedDoses]);
                singleDoseCollection.AddAtIndex(cm.Position + iSkippedDoses, CurrentEditSingleDose);
                singleDoseCollectionSkipped.Remove(singleDoseCollectionSkipped[cm.Position + iSkippedDoses]);
                singleDoseCollectionSkipped.AddAtIndex(cm.Position + iSkippedDoses, CurrentEditSingleDose);

                // The controls are also set directly, so the details panel shows the restored
                // values.
                txtDoseAmount.Text = CurrentEditSingleDose.DoseAmount.ToString();
                cboInvUnitType.SelectedValue = CurrentEditSingleDose.InventoryUnitTypeId;
                cboCDBDoseType.SelectedValue = CurrentEditSingleDose.PrimaryDoseTypeId;
                chkSkipDose.Checked = CurrentEditSingleDose.SkipDose;
                chkTakeOut.Checked = CurrentEditSingleDose.TakeOut;

                btnEditSave.Text = "Edit";
                grdCDB.Enabled = true;
                btnCancel.Enabled = false;
                txtDoseAmount.Enabled = false;
                cboInvUnitType.Enabled = false;
                cboCDBDoseType.Enabled = false;
                chkSkipDose.Enabled = false;
                chkTakeOut.Enabled = false;
                ctrlSplitInventoryBreakdown.Enabled = false;
                // with the CANCEL function, change values back and end the editing...
                if (EndingEdit != null)
                {
                    EndingEdit(this, new System.EventArgs());
                }
                btnSwitchToBulk.Enabled = true;
            }
            catch (TortaraException methaEx)
            {
                methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
                throw methaEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
            }
    }

    /// <summary>
    /// Toggling the filter rebinds everything, which also recounts iSkippedDoses through
    /// RebindControls.
    /// </summary>
    private void chkShowSkippedDoses_CheckedChanged(object sender, EventArgs e)
    {
      String CALLER_NAME = "chkShowSkippedDoses_CheckedChanged()";
      try
      {
        BindCDBGrid();
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        Error.Show(methaEx);
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        Error.Show(new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, CALLER_NAME, ex));
      }
    }

    private void btnSwitchToBulk_Click(object sender, EventArgs e)
    {
      String CALLER_NAME = "btnSwitchToBulk_Click";
      try
      {
        SwitchAllToBulk();
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        Error.Show(methaEx);
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        Error.Show(new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, CALLER_NAME, ex));
      }
    }

    /// <summary>
    /// Sets every dose, each of its split entries and the shared splitInventory to unit type 1,
    /// then rebuilds each dose's split in turn through UpdateSingleDoseCollection. Each dose is
    /// cloned into CurrentEditSingleDose just before its update, so the snapshot matches the
    /// changed dose. It raises BeginingEdit first and ends the way a save does: totals recounted,
    /// Saved set, change and end events raised, and the grid repainted.
    /// </summary>
    private void SwitchAllToBulk()
    {
      string CALLER_NAME = "SwitchAllToBulk";
      try
      {
        if(BeginingEdit != null)
        {
          BeginingEdit(this, new System.EventArgs());
        }

        if(splitInventory == null)
        {
          splitInventory = new SplitInventory(MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);
        }
        splitInventory.UnitTypeId = 1; //switch to bulk

        // i counts over the full collection, skipped doses included.
        int i = 0;
        foreach(SingleDose sd in singleDoseCollection)
        {
          sd.InventoryUnitTypeId = 1; //switch to bulk

          foreach(Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory si in sd.splitInventoryCollection)
          {
            si.UnitTypeId = 1; //switch to bulk
          }

          this.CurrentEditSingleDose = (SingleDose)sd.Clone();

          UpdateSingleDoseCollection(i);

          i ++;
        }

        // calculate and/or redisplay the total amount
        LoadTotalDisplay();

        this.Saved = true;
        if(CurrentDoseBreakdownChanged != null)
        {
          CurrentDoseBreakdownChanged(CurrentDoseBreakdownChanged, new System.EventArgs());
        }

        // with the SAVE function, the end the editing and call appropriate events...
        if(EndingEdit != null)
        {
          EndingEdit(this, new System.EventArgs());
        }

        // Repaints so the grid shows the new unit types.
        grdCDB.Invalidate();
      }
      catch (TortaraException methaEx)
      {
        methaEx.CallStack.Push(CLASS_NAME, CALLER_NAME);
        throw methaEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException sqlEx)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, sqlEx);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, CALLER_NAME, ex);
      }
    }
    #region Components
    /// <summary>
    /// Null-checked in Dispose before any cleanup runs.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
    private PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
    private PureComponents.NicePanel.PanelHeaderStyle panelFooterStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
    private PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
    private PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
    private PureComponents.NicePanel.HeaderImage footerImage1 = new PureComponents.NicePanel.HeaderImage();
    private PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
    private NLabel lblDoseNumber;
    private NLabel lblDoseTakeOnDate;
    private NLabel nLabel20;
    private NLabel lblDoseDate;
    private Xceed.Grid.DataRow dataRowTemplate1;
    /// <summary>
    /// Its state chooses which collection the grid binds to, and its CheckedChanged rebinds the
    /// grid.
    /// </summary>
    private NCheckBox chkShowSkippedDoses;
    /// <summary>
    /// Bound by BindCDBGrid to one of the two dose collections, and disabled while a row is being
    /// edited.
    /// </summary>
    private NGrid grdCDB;
    private NNicePanel pnlDetails;
    private Xceed.Grid.GroupByRow groupByRow1;
    private NButton btnCancel;
    /// <summary>
    /// Its caption is the edit-mode state that btnEditSave_Click tests.
    /// </summary>
    private NButton btnEditSave;
    private Xceed.Grid.ColumnManagerRow columnManagerRow1;
    /// <summary>
    /// Shows and edits the selected dose's first split entry, and is wired up in
    /// CalculateSplitInventoryAmounts.
    /// </summary>
    private SplitInventoryBreakdownCtrl ctrlSplitInventoryBreakdown;
    private NCheckBox chkTakeOut;
    private NCheckBox chkSkipDose;
    private NNumericTextBox txtDoseAmount;
    private NStandardCombo cboCDBDoseType;
    private NStandardCombo cboInvUnitType;
    private NLabel lblDoseTypeDisplay;
    private NLabel lblInventoryUnitTypeDisplay;
    private NLabel lblDoseAmountDisplay;
    private NLabel lblDoseNumberDisplay;
    private NLabel lblDoseTakeOnDateDisplay;
    private NLabel lblDoseDateDisplay;
    private NPanel pnlMiddle;
    private NButton btnSwitchToBulk;
    private NLabel lblTotalTO;
    private NLabel nLabel4;
    private NLabel lblTotalDoses;
    private NLabel nLabel2;
    #endregion region

    #region Windows Form Designer generated code
    /// <summary>
    /// This function initializes all controls and properties on the dialog so they are displayed correctly
    /// </summary>
    private void InitializeComponent()
    {
      //Setup ContainerImage of Panel
      this.containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
      this.containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.NoClipArt;
      this.containerImage1.Image = null;
      this.containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
      this.containerImage1.Transparency = 50;

      //Setup HeaderImage
      this.headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.ArrowDoubleDown;
      this.headerImage1.Image = null;

      //Setup FooterImage
      this.footerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.NoClipArt;
      this.footerImage1.Image = null;

      //Setup ContainerStyle
      this.containerStyle1.BackColor = System.Drawing.Color.FromArgb(123, 162, 231);
      this.containerStyle1.BaseColor = System.Drawing.Color.Transparent;
      this.containerStyle1.BorderColor = System.Drawing.Color.FromArgb(1, 45, 150);
      this.containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
      this.containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
      this.containerStyle1.FadeColor = System.Drawing.Color.FromArgb(99, 117, 214);
      this.containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalFading;
      this.containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
      this.containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
      this.containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.containerStyle1.ForeColor = System.Drawing.Color.Black;
      this.containerStyle1.Shape = PureComponents.NicePanel.Shape.Squared;
      this.panelStyle1.ContainerStyle = this.containerStyle1;

      //Setup FooterStyle
      this.panelFooterStyle1.BackColor = System.Drawing.Color.FromArgb(9, 42, 127);
      this.panelFooterStyle1.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
      this.panelFooterStyle1.FadeColor = System.Drawing.Color.FromArgb(102, 145, 215);
      this.panelFooterStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
      this.panelFooterStyle1.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
      this.panelFooterStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
      this.panelFooterStyle1.FlashForeColor = System.Drawing.Color.White;
      this.panelFooterStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.panelFooterStyle1.ForeColor = System.Drawing.Color.FromArgb(169, 198, 237);
      this.panelFooterStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
      this.panelStyle1.FooterStyle = this.panelFooterStyle1;

      //Setup HeaderStyle
      this.panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(102, 145, 215);
      this.panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
      this.panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(9, 42, 127);
      this.panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalFading;
      this.panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
      this.panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
      this.panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
      this.panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
      this.panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(215, 230, 251);
      this.panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
      this.panelStyle1.HeaderStyle = this.panelHeaderStyle1;
      this.components = new System.ComponentModel.Container();
      this.grdCDB = new NGrid();
      this.dataRowTemplate1 = new Xceed.Grid.DataRow();
      this.groupByRow1 = new Xceed.Grid.GroupByRow();
      this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
      this.pnlDetails = new NNicePanel();
      this.ctrlSplitInventoryBreakdown = new SplitInventoryBreakdownCtrl();
      this.chkShowSkippedDoses = new NCheckBox();
      this.lblDoseNumber = new NLabel();
      this.lblDoseTakeOnDate = new NLabel();
      this.nLabel20 = new NLabel();
      this.lblDoseDate = new NLabel();
      this.chkTakeOut = new NCheckBox();
      this.chkSkipDose = new NCheckBox();
      this.txtDoseAmount = new NNumericTextBox();
      this.cboCDBDoseType = new NStandardCombo();
      this.cboInvUnitType = new NStandardCombo();
      this.lblDoseTypeDisplay = new NLabel();
      this.lblInventoryUnitTypeDisplay = new NLabel();
      this.lblDoseAmountDisplay = new NLabel();
      this.lblDoseNumberDisplay = new NLabel();
      this.lblDoseTakeOnDateDisplay = new NLabel();
      this.lblDoseDateDisplay = new NLabel();
      this.btnCancel = new NButton();
      this.btnEditSave = new NButton();
      this.pnlMiddle = new NPanel();
      this.btnSwitchToBulk = new NButton();
      this.lblTotalTO = new NLabel();
      this.nLabel4 = new NLabel();
      this.lblTotalDoses = new NLabel();
      this.nLabel2 = new NLabel();
      ((System.ComponentModel.ISupportInitialize)(this.grdCDB)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
      this.pnlDetails.SuspendLayout();
      this.pnlMiddle.SuspendLayout();
      this.SuspendLayout();

      
      // 
      // grdCDB
      // 
      this.grdCDB.AllowCellNavigation = false;
      this.grdCDB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.grdCDB.DataRowTemplate = dataRowTemplate1;
      this.grdCDB.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grdCDB.FixedColumnSplitter.Visible = false;
      this.grdCDB.FixedHeaderRows.Add(this.groupByRow1);
      this.grdCDB.FixedHeaderRows.Add(this.columnManagerRow1);
      this.grdCDB.Location = new System.Drawing.Point(0, 0);
      this.grdCDB.Name = "grdCDB";
      this.grdCDB.ReadOnly = false;
      this.grdCDB.RowSelectorPane.Visible = false;
      this.grdCDB.SelectionMode = System.Windows.Forms.SelectionMode.One;
      this.grdCDB.Size = new System.Drawing.Size(763, 190);
      this.grdCDB.TabIndex = 9;
      // 
      // pnlDetails
      // 
      this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
      this.pnlDetails.CanGrowHorizontally = false;
      this.pnlDetails.CanGrowVertically = false;
      this.pnlDetails.ContainerImage = this.containerImage1;
      this.pnlDetails.Controls.Add(this.ctrlSplitInventoryBreakdown);
      this.pnlDetails.Controls.Add(this.chkShowSkippedDoses);
      this.pnlDetails.Controls.Add(this.lblDoseNumber);
      this.pnlDetails.Controls.Add(this.lblDoseTakeOnDate);
      this.pnlDetails.Controls.Add(this.nLabel20);
      this.pnlDetails.Controls.Add(this.lblDoseDate);
      this.pnlDetails.Controls.Add(this.chkTakeOut);
      this.pnlDetails.Controls.Add(this.chkSkipDose);
      this.pnlDetails.Controls.Add(this.txtDoseAmount);
      this.pnlDetails.Controls.Add(this.cboCDBDoseType);
      this.pnlDetails.Controls.Add(this.cboInvUnitType);
      this.pnlDetails.Controls.Add(this.lblDoseTypeDisplay);
      this.pnlDetails.Controls.Add(this.lblInventoryUnitTypeDisplay);
      this.pnlDetails.Controls.Add(this.lblDoseAmountDisplay);
      this.pnlDetails.Controls.Add(this.lblDoseNumberDisplay);
      this.pnlDetails.Controls.Add(this.lblDoseTakeOnDateDisplay);
      this.pnlDetails.Controls.Add(this.lblDoseDateDisplay);
      this.pnlDetails.Controls.Add(this.btnCancel);
      this.pnlDetails.Controls.Add(this.btnEditSave);
      this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlDetails.FixedHeight = 0D;
      this.pnlDetails.FixedWidth = 0D;
      this.pnlDetails.FooterImage = this.footerImage1;
      this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
      this.pnlDetails.FooterVisible = false;
      this.pnlDetails.ForeColor = System.Drawing.Color.Black;
      this.pnlDetails.HeaderImage = this.headerImage1;
      this.pnlDetails.HeaderText = "NPanelBase";
      this.pnlDetails.HeaderVisible = false;
      this.pnlDetails.HeightFactor = 1D;
      this.pnlDetails.IsExpanded = true;
      this.pnlDetails.Location = new System.Drawing.Point(0, 217);
      this.pnlDetails.Name = "pnlDetails";
      this.pnlDetails.OriginalFooterVisible = false;
      this.pnlDetails.OriginalHeight = 0;
      this.pnlDetails.Size = new System.Drawing.Size(763, 173);
      this.pnlDetails.Style = this.panelStyle1;
      this.pnlDetails.TabIndex = 8;
      this.pnlDetails.Text = "nNicePanel1";
      this.pnlDetails.WidthFactor = 1D;
      // 
      // ctrlSplitInventoryBreakdown
      // 
      this.ctrlSplitInventoryBreakdown.BackColor = System.Drawing.Color.Transparent;
      this.ctrlSplitInventoryBreakdown.BulkBottleCollection = null;
      this.ctrlSplitInventoryBreakdown.DoseTypeCollection = null;
      this.ctrlSplitInventoryBreakdown.Enabled = false;
      this.ctrlSplitInventoryBreakdown.Location = new System.Drawing.Point(467, 7);
      this.ctrlSplitInventoryBreakdown.MainSDIForm = null;
      this.ctrlSplitInventoryBreakdown.Name = "ctrlSplitInventoryBreakdown";
      this.ctrlSplitInventoryBreakdown.Size = new System.Drawing.Size(292, 137);
      this.ctrlSplitInventoryBreakdown.SplitInventoryObject = null;
      this.ctrlSplitInventoryBreakdown.TabIndex = 8;
      // 
      // chkShowSkippedDoses
      // 
      this.chkShowSkippedDoses.AssociatedLabel = null;
      this.chkShowSkippedDoses.AutoSize = true;
      this.chkShowSkippedDoses.IsDirty = false;
      this.chkShowSkippedDoses.Location = new System.Drawing.Point(469, 151);
      this.chkShowSkippedDoses.Name = "chkShowSkippedDoses";
      this.chkShowSkippedDoses.Required = false;
      this.chkShowSkippedDoses.Size = new System.Drawing.Size(128, 17);
      this.chkShowSkippedDoses.TabIndex = 5;
      this.chkShowSkippedDoses.Text = "Show Skipped Doses";
      this.chkShowSkippedDoses.UseVisualStyleBackColor = true;
      this.chkShowSkippedDoses.CheckedChanged += new System.EventHandler(this.chkShowSkippedDoses_CheckedChanged);
      // 
      // lblDoseNumber
      // 
      this.lblDoseNumber.AssociatedLabel = null;
      this.lblDoseNumber.AutoSize = true;
      this.lblDoseNumber.IsDataLabel = false;
      this.lblDoseNumber.Location = new System.Drawing.Point(115, 82);
      this.lblDoseNumber.Name = "lblDoseNumber";
      this.lblDoseNumber.Required = false;
      this.lblDoseNumber.Size = new System.Drawing.Size(21, 13);
      this.lblDoseNumber.TabIndex = 30;
      this.lblDoseNumber.Text = "XX";
      // 
      // lblDoseTakeOnDate
      // 
      this.lblDoseTakeOnDate.AssociatedLabel = null;
      this.lblDoseTakeOnDate.AutoSize = true;
      this.lblDoseTakeOnDate.IsDataLabel = false;
      this.lblDoseTakeOnDate.Location = new System.Drawing.Point(115, 56);
      this.lblDoseTakeOnDate.Name = "lblDoseTakeOnDate";
      this.lblDoseTakeOnDate.Required = false;
      this.lblDoseTakeOnDate.Size = new System.Drawing.Size(21, 13);
      this.lblDoseTakeOnDate.TabIndex = 29;
      this.lblDoseTakeOnDate.Text = "XX";
      // 
      // nLabel20
      // 
      this.nLabel20.AssociatedLabel = null;
      this.nLabel20.AutoSize = true;
      this.nLabel20.IsDataLabel = false;
      this.nLabel20.Location = new System.Drawing.Point(390, 31);
      this.nLabel20.Name = "nLabel20";
      this.nLabel20.Required = false;
      this.nLabel20.Size = new System.Drawing.Size(26, 13);
      this.nLabel20.TabIndex = 27;
      this.nLabel20.Text = "mgs";
      // 
      // lblDoseDate
      // 
      this.lblDoseDate.AssociatedLabel = null;
      this.lblDoseDate.AutoSize = true;
      this.lblDoseDate.IsDataLabel = false;
      this.lblDoseDate.Location = new System.Drawing.Point(115, 32);
      this.lblDoseDate.Name = "lblDoseDate";
      this.lblDoseDate.Required = false;
      this.lblDoseDate.Size = new System.Drawing.Size(21, 13);
      this.lblDoseDate.TabIndex = 25;
      this.lblDoseDate.Text = "XX";
      // 
      // chkTakeOut
      // 
      this.chkTakeOut.AssociatedLabel = null;
      this.chkTakeOut.AutoSize = true;
      this.chkTakeOut.Enabled = false;
      this.chkTakeOut.IsDirty = false;
      this.chkTakeOut.Location = new System.Drawing.Point(329, 127);
      this.chkTakeOut.Name = "chkTakeOut";
      this.chkTakeOut.Required = false;
      this.chkTakeOut.Size = new System.Drawing.Size(71, 17);
      this.chkTakeOut.TabIndex = 4;
      this.chkTakeOut.Text = "Take Out";
      this.chkTakeOut.UseVisualStyleBackColor = true;
      // 
      // chkSkipDose
      // 
      this.chkSkipDose.AssociatedLabel = null;
      this.chkSkipDose.AutoSize = true;
      this.chkSkipDose.Enabled = false;
      this.chkSkipDose.IsDirty = false;
      this.chkSkipDose.Location = new System.Drawing.Point(329, 106);
      this.chkSkipDose.Name = "chkSkipDose";
      this.chkSkipDose.Required = false;
      this.chkSkipDose.Size = new System.Drawing.Size(75, 17);
      this.chkSkipDose.TabIndex = 3;
      this.chkSkipDose.Text = "Skip Dose";
      this.chkSkipDose.UseVisualStyleBackColor = true;
      // 
      // txtDoseAmount
      // 
      this.txtDoseAmount.AllowNegative = false;
      this.txtDoseAmount.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.txtDoseAmount.AssociatedLabel = null;
      this.txtDoseAmount.Enabled = false;
      this.txtDoseAmount.ForceDecimals = false;
      this.txtDoseAmount.HiddenText = "";
      this.txtDoseAmount.IsDirty = false;
      this.txtDoseAmount.Location = new System.Drawing.Point(329, 28);
      this.txtDoseAmount.MaxValue = 2147483647D;
      this.txtDoseAmount.MinValue = 0D;
      this.txtDoseAmount.Name = "txtDoseAmount";
      this.txtDoseAmount.NumberOfDecimalDigits = 2;
      this.txtDoseAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Float;
      this.txtDoseAmount.Required = false;
      this.txtDoseAmount.ShowCutCopyPasteContextMenu = false;
      this.txtDoseAmount.Size = new System.Drawing.Size(55, 19);
      this.txtDoseAmount.TabIndex = 0;
      this.txtDoseAmount.UnderlineYOffset = 0;
      // 
      // cboCDBDoseType
      // 
      this.cboCDBDoseType.AssociatedLabel = null;
      this.cboCDBDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboCDBDoseType.Enabled = false;
      this.cboCDBDoseType.FormattingEnabled = true;
      this.cboCDBDoseType.IsDirty = false;
      this.cboCDBDoseType.Location = new System.Drawing.Point(329, 79);
      this.cboCDBDoseType.Name = "cboCDBDoseType";
      this.cboCDBDoseType.Required = false;
      this.cboCDBDoseType.Size = new System.Drawing.Size(121, 21);
      this.cboCDBDoseType.TabIndex = 2;
      // 
      // cboInvUnitType
      // 
      this.cboInvUnitType.AssociatedLabel = null;
      this.cboInvUnitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboInvUnitType.Enabled = false;
      this.cboInvUnitType.FormattingEnabled = true;
      this.cboInvUnitType.IsDirty = false;
      this.cboInvUnitType.Location = new System.Drawing.Point(329, 53);
      this.cboInvUnitType.Name = "cboInvUnitType";
      this.cboInvUnitType.Required = false;
      this.cboInvUnitType.Size = new System.Drawing.Size(121, 21);
      this.cboInvUnitType.TabIndex = 1;
      // 
      // lblDoseTypeDisplay
      // 
      this.lblDoseTypeDisplay.AssociatedLabel = null;
      this.lblDoseTypeDisplay.AutoSize = true;
      this.lblDoseTypeDisplay.IsDataLabel = false;
      this.lblDoseTypeDisplay.Location = new System.Drawing.Point(220, 82);
      this.lblDoseTypeDisplay.Name = "lblDoseTypeDisplay";
      this.lblDoseTypeDisplay.Required = false;
      this.lblDoseTypeDisplay.Size = new System.Drawing.Size(62, 13);
      this.lblDoseTypeDisplay.TabIndex = 9;
      this.lblDoseTypeDisplay.Text = "Dose Type:";
      // 
      // lblInventoryUnitTypeDisplay
      // 
      this.lblInventoryUnitTypeDisplay.AssociatedLabel = null;
      this.lblInventoryUnitTypeDisplay.AutoSize = true;
      this.lblInventoryUnitTypeDisplay.IsDataLabel = false;
      this.lblInventoryUnitTypeDisplay.Location = new System.Drawing.Point(220, 56);
      this.lblInventoryUnitTypeDisplay.Name = "lblInventoryUnitTypeDisplay";
      this.lblInventoryUnitTypeDisplay.Required = false;
      this.lblInventoryUnitTypeDisplay.Size = new System.Drawing.Size(81, 13);
      this.lblInventoryUnitTypeDisplay.TabIndex = 8;
      this.lblInventoryUnitTypeDisplay.Text = "Inventory Type:";
      // 
      // lblDoseAmountDisplay
      // 
      this.lblDoseAmountDisplay.AssociatedLabel = null;
      this.lblDoseAmountDisplay.AutoSize = true;
      this.lblDoseAmountDisplay.IsDataLabel = false;
      this.lblDoseAmountDisplay.Location = new System.Drawing.Point(220, 32);
      this.lblDoseAmountDisplay.Name = "lblDoseAmountDisplay";
      this.lblDoseAmountDisplay.Required = false;
      this.lblDoseAmountDisplay.Size = new System.Drawing.Size(74, 13);
      this.lblDoseAmountDisplay.TabIndex = 7;
      this.lblDoseAmountDisplay.Text = "Dose Amount:";
      // 
      // lblDoseNumberDisplay
      // 
      this.lblDoseNumberDisplay.AssociatedLabel = null;
      this.lblDoseNumberDisplay.AutoSize = true;
      this.lblDoseNumberDisplay.IsDataLabel = false;
      this.lblDoseNumberDisplay.Location = new System.Drawing.Point(3, 82);
      this.lblDoseNumberDisplay.Name = "lblDoseNumberDisplay";
      this.lblDoseNumberDisplay.Required = false;
      this.lblDoseNumberDisplay.Size = new System.Drawing.Size(99, 13);
      this.lblDoseNumberDisplay.TabIndex = 6;
      this.lblDoseNumberDisplay.Text = "Dose Number (1-4):";
      // 
      // lblDoseTakeOnDateDisplay
      // 
      this.lblDoseTakeOnDateDisplay.AssociatedLabel = null;
      this.lblDoseTakeOnDateDisplay.AutoSize = true;
      this.lblDoseTakeOnDateDisplay.IsDataLabel = false;
      this.lblDoseTakeOnDateDisplay.Location = new System.Drawing.Point(3, 56);
      this.lblDoseTakeOnDateDisplay.Name = "lblDoseTakeOnDateDisplay";
      this.lblDoseTakeOnDateDisplay.Required = false;
      this.lblDoseTakeOnDateDisplay.Size = new System.Drawing.Size(106, 13);
      this.lblDoseTakeOnDateDisplay.TabIndex = 5;
      this.lblDoseTakeOnDateDisplay.Text = "Dose Take On Date:";
      // 
      // lblDoseDateDisplay
      // 
      this.lblDoseDateDisplay.AssociatedLabel = null;
      this.lblDoseDateDisplay.AutoSize = true;
      this.lblDoseDateDisplay.IsDataLabel = false;
      this.lblDoseDateDisplay.Location = new System.Drawing.Point(3, 32);
      this.lblDoseDateDisplay.Name = "lblDoseDateDisplay";
      this.lblDoseDateDisplay.Required = false;
      this.lblDoseDateDisplay.Size = new System.Drawing.Size(61, 13);
      this.lblDoseDateDisplay.TabIndex = 4;
      this.lblDoseDateDisplay.Text = "Dose Date:";
      // 
      // btnCancel
      // 
      this.btnCancel.AssociatedLabel = null;
      this.btnCancel.AssociatedMenuName = null;
      this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ControlSpecific;
      this.btnCancel.Enabled = false;
      this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnCancel.Location = new System.Drawing.Point(685, 147);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Required = false;
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 7;
      this.btnCancel.Text = "C&ancel";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnEditSave
      // 
      this.btnEditSave.AssociatedLabel = null;
      this.btnEditSave.AssociatedMenuName = null;
      this.btnEditSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ControlSpecific;
      this.btnEditSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnEditSave.Location = new System.Drawing.Point(603, 147);
      this.btnEditSave.Name = "btnEditSave";
      this.btnEditSave.Required = false;
      this.btnEditSave.Size = new System.Drawing.Size(75, 23);
      this.btnEditSave.TabIndex = 6;
      this.btnEditSave.Text = "E&dit";
      this.btnEditSave.Click += new System.EventHandler(this.btnEditSave_Click);
      // 
      // pnlMiddle
      // 
      this.pnlMiddle.BackColor = System.Drawing.Color.Transparent;
      this.pnlMiddle.CanGrowHorizontally = false;
      this.pnlMiddle.CanGrowVertically = false;
      this.pnlMiddle.Controls.Add(this.btnSwitchToBulk);
      this.pnlMiddle.Controls.Add(this.lblTotalTO);
      this.pnlMiddle.Controls.Add(this.nLabel4);
      this.pnlMiddle.Controls.Add(this.lblTotalDoses);
      this.pnlMiddle.Controls.Add(this.nLabel2);
      this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlMiddle.FixedHeight = 0D;
      this.pnlMiddle.FixedWidth = 0D;
      this.pnlMiddle.HeightFactor = 1D;
      this.pnlMiddle.Location = new System.Drawing.Point(0, 190);
      this.pnlMiddle.Name = "pnlMiddle";
      this.pnlMiddle.Size = new System.Drawing.Size(763, 27);
      this.pnlMiddle.TabIndex = 10;
      this.pnlMiddle.WidthFactor = 1D;
      // 
      // btnSwitchToBulk
      // 
      this.btnSwitchToBulk.AssociatedLabel = null;
      this.btnSwitchToBulk.AssociatedMenuName = null;
      this.btnSwitchToBulk.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ControlSpecific;
      this.btnSwitchToBulk.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnSwitchToBulk.Location = new System.Drawing.Point(666, 2);
      this.btnSwitchToBulk.Name = "btnSwitchToBulk";
      this.btnSwitchToBulk.Required = false;
      this.btnSwitchToBulk.Size = new System.Drawing.Size(97, 23);
      this.btnSwitchToBulk.TabIndex = 40;
      this.btnSwitchToBulk.Text = "Switch All to Bulk";
      this.btnSwitchToBulk.UseVisualStyleBackColor = true;
      this.btnSwitchToBulk.Click += new System.EventHandler(this.btnSwitchToBulk_Click);
      // 
      // lblTotalTO
      // 
      this.lblTotalTO.AssociatedLabel = null;
      this.lblTotalTO.AutoSize = true;
      this.lblTotalTO.IsDataLabel = false;
      this.lblTotalTO.Location = new System.Drawing.Point(576, 7);
      this.lblTotalTO.Name = "lblTotalTO";
      this.lblTotalTO.Required = false;
      this.lblTotalTO.Size = new System.Drawing.Size(21, 13);
      this.lblTotalTO.TabIndex = 39;
      this.lblTotalTO.Text = "XX";
      // 
      // nLabel4
      // 
      this.nLabel4.AssociatedLabel = null;
      this.nLabel4.AutoSize = true;
      this.nLabel4.IsDataLabel = false;
      this.nLabel4.Location = new System.Drawing.Point(376, 7);
      this.nLabel4.Name = "nLabel4";
      this.nLabel4.Required = false;
      this.nLabel4.Size = new System.Drawing.Size(195, 13);
      this.nLabel4.TabIndex = 38;
      this.nLabel4.Text = "Total Takeouts Being Given To Patient:";
      // 
      // lblTotalDoses
      // 
      this.lblTotalDoses.AssociatedLabel = null;
      this.lblTotalDoses.AutoSize = true;
      this.lblTotalDoses.IsDataLabel = false;
      this.lblTotalDoses.Location = new System.Drawing.Point(264, 7);
      this.lblTotalDoses.Name = "lblTotalDoses";
      this.lblTotalDoses.Required = false;
      this.lblTotalDoses.Size = new System.Drawing.Size(21, 13);
      this.lblTotalDoses.TabIndex = 37;
      this.lblTotalDoses.Text = "XX";
      // 
      // nLabel2
      // 
      this.nLabel2.AssociatedLabel = null;
      this.nLabel2.AutoSize = true;
      this.nLabel2.IsDataLabel = false;
      this.nLabel2.Location = new System.Drawing.Point(54, 7);
      this.nLabel2.Name = "nLabel2";
      this.nLabel2.Required = false;
      this.nLabel2.Size = new System.Drawing.Size(202, 13);
      this.nLabel2.TabIndex = 36;
      this.nLabel2.Text = "Total Doses Being Dispensed To Patient:";
      // 
      // CurrentDoseBreakdownCtrl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.grdCDB);
      this.Controls.Add(this.pnlMiddle);
      this.Controls.Add(this.pnlDetails);
      this.Name = "CurrentDoseBreakdownCtrl";
      this.Size = new System.Drawing.Size(763, 390);
      ((System.ComponentModel.ISupportInitialize)(this.grdCDB)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
      this.pnlDetails.ResumeLayout(false);
      this.pnlDetails.PerformLayout();
      this.pnlMiddle.ResumeLayout(false);
      this.pnlMiddle.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
  }
}

/*
 * Shows a read-only summary of a patient's doses for one drug, dose type and phase, in a group box
 * of labels. Display is the public method that fills it. It stores its arguments, fetches dose
 * types and inventory unit types from remote services, blocking until each returns, and then calls
 * LoadInitialValues. That method walks the dose collection once. It totals milligrams, doses,
 * take-outs and special take-outs, splits the milligrams into bulk and unit, and merges each
 * dose's split inventory into three columns whose heading text doubles as the state later splits
 * are matched against. Fields carry the inputs and fetched data between methods, so
 * LoadListsAndCombos must run before LoadInitialValues.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;

namespace Solsalio.Controls
{
    /// <summary>
    /// Summary description for DosingSummaryCtrl.
    /// </summary>
    public partial class DosingSummaryCtrl : UserControl
    {
        /// <summary>
        /// Paired with each method's CURRENT_METHOD string and pushed onto the call stack of every
        /// exception these methods wrap or rethrow.
        /// </summary>
        string CLASS_NAME = "DosingSummary";

        /// <summary>
        /// The hosting form, stored by Display. Its appObject supplies the drug type description
        /// and the current location id used in every inventory dispense lookup.
        /// </summary>
        SdiForm MainSDIForm;
        /// <summary>
        /// The doses to summarise, replaced by the collection passed to Display. Doses with
        /// SkipDose set are left out of every total and every label.
        /// </summary>
        SingleDoseCollection singleDoseCollection = new SingleDoseCollection();
        /// <summary>
        /// These keys are copied from Display. LoadInitialValues reuses the drug and phase type,
        /// together with each column's dose type id, to find that column's milligrams per unit.
        /// </summary>
        int iDrugType;
        int iDoseType;
        int iPhaseType;
        String sDrugTypeDesc = "";
        String sDoseTypeDesc = "";
        /// <summary>
        /// Starts as an empty DataSet with no tables. LoadInitialValues reads Tables[0], so it only
        /// works after LoadListsAndCombos has filled this.
        /// </summary>
        DataSet InvUnitTypeDS = new DataSet();

        /// <summary>
        /// Filled by RetrieveDoseTypeCollectionData. Display looks up the requested dose type's
        /// description in it.
        /// </summary>
        DoseTypeCollection doseTypeCollection = new DoseTypeCollection();
        /// <summary>
        /// Reassigned before each read: LoadInitialValues looks it up again for each inventory
        /// column, so afterwards it holds the result of the last lookup made.
        /// </summary>
        InventoryDispense inventoryDispense = new InventoryDispense();

        /// <summary>
        /// Source of the dblOneUnitMgs figure that turns each column's milligrams into a unit
        /// count. Only Display sets it.
        /// </summary>
        InventoryDispenseCollection inventoryDispenseCollection;

    /// <summary>
    /// Builds the labels with their designer placeholder text. Nothing shows real data until
    /// Display is called.
    /// </summary>
    public DosingSummaryCtrl()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
    }

    /// <summary>
    /// Stores the inputs, fetches dose types and inventory unit types, then fills the labels.
    /// Failures here are rethrown as TortaraException. LoadInitialValues reports its own errors
    /// on screen, so those never reach the caller.
    /// </summary>
    public void Display(SdiForm SdiForm, SingleDoseCollection pSingleDoseCollection, int piDrugType, int piDoseType, int piPhaseType, InventoryDispenseCollection pinventoryDispenseCollection)
    {
        string CURRENT_METHOD = "Display";

        try
        {
            MainSDIForm = SdiForm;

            iDrugType = piDrugType;
            iDoseType = piDoseType;
            iPhaseType = piPhaseType;
            inventoryDispenseCollection = pinventoryDispenseCollection;
            // Blocks until the dose type service answers. The result must be in place before the
            // Single lookup below reads it.
            doseTypeCollection = RetrieveDoseTypeCollectionData();

            // Description taken from the code tables for the drug type id. The second argument
            // selects the table and is passed as it stands.
            sDrugTypeDesc = MainSDIForm.appObject.CodeTables.GetCodeDescFromID(piDrugType, 7);

            // Single throws unless exactly one dose type has this id. The catch below turns that
            // into a TortaraException, so the panel is never filled.
            sDoseTypeDesc = doseTypeCollection.Where(d => d.Id == piDoseType).Single().DoseDescription;

            inventoryDispense = inventoryDispenseCollection.GetInventoryDispense(piDrugType, piDoseType, piPhaseType, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);

            // Stored just before the two loaders, since LoadInitialValues walks this collection.
            singleDoseCollection = pSingleDoseCollection;

            // Order matters here: this call fills InvUnitTypeDS, which LoadInitialValues filters
            // for bulk unit types.
            LoadListsAndCombos();
            LoadInitialValues();

        }
        catch (TortaraException nex)
        {
            // Adds this method to the exception's call stack and rethrows, so whoever called
            // Display sees the path through this control.
            nex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
            throw nex;
        }
        catch (Microsoft.Data.SqlClient.SqlException ex)
        {
            // Database errors and any other exception are wrapped the same way, with this class
            // and method name and an empty message.
            throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, ex);
        }
        catch(Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, ex); 
        }
    }
        
    private void LoadListsAndCombos()
    {
        string CURRENT_METHOD = "LoadListsAndCombos()";

            try
            {
            // Runs the remote call on the thread pool and blocks on Result until the DataSet
            // arrives. Task.Result wraps a failure in an AggregateException, so such a failure
            // lands in the general catch below.
            InvUnitTypeDS = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("inv_unit_types_retrieve_p", true)).Result;


            }
            catch (TortaraException nex)
            {
                // The call stack gets this method's name before rethrowing, as in Display.
                nex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, ex);
            }
            catch(Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, ex); 
            }
        }


    private void LoadInitialValues()
    {
        string CURRENT_METHOD = "LoadInitialValues()";

        try
        {
            // Running sum of DoseAmount over every non-skipped dose, shown as the total milligrams
            // given.
            Double PatientAmount = 0.0;
            int TotalDoses = 0;
            int TotalTOBottles = 0;
            bool blnSplitDoses = false;
            int iDoseNumber = 0;
            // The minimum dose number starts at 1000 and the maximum at 0. With no doses they stay
            // 1000 and 0, which differ, so the split flag would read Yes; the block after the loop
            // turns that back to No.
            int iTopDoseNumber = 1000;
            // Zero means no dose has been seen yet. The first dose with a non-zero amount sets
            // this and writes the drug and dose type labels. If no dose qualifies, those labels
            // keep their designer text.
            double dblOneUnitMgs = 0;
            int iSpecialTakeouts = 0;
            // Becomes 1 at the first split inventory of any dose and is never reset. So only that
            // first breakdown fixes the three column headings and ids.
            int iSetInventoryTypes = 0;
            // A value of -1 marks a column that no breakdown has touched. After the loop, a
            // negative column 1 amount means no breakdown was seen at all.
            double dblInv1Amount = -1;
            double dblInv2Amount = -1;
            double dblInv3Amount = -1;
            // Window amounts only sum doses that are not take-outs. They stay 0 when every
            // contributing dose was a take-out, and the "> 0" checks then hide the window count.
            double dblInv1Window = 0;
            double dblInv2Window = 0;
            double dblInv3Window = 0;
            int iInv1ID = 0;
            int iInv2ID = 0;
            int iInv3ID = 0;
            // Set when a split's secondary type landed in column 3 and it still named a third
            // type, with no column left for it. Once set it stays set for the rest of the walk.
            bool blnAdditionalInventory = false;
            bool blnBulkUnit = false;
            double dblBulkTotalMgs = 0;
            double dblUnitTotalMgs = 0;

            // View of the unit types that hold several doses. A dose whose unit type id is among
            // these counts as bulk; any other dose counts as unit.
            DataView BulkUnitTypes = new DataView(InvUnitTypeDS.Tables[0]);
            BulkUnitTypes.RowFilter = "has_multiple_doses=1";

            foreach (SingleDose singleDose in singleDoseCollection)
            {
                // Skipped doses add nothing to counts, milligrams, dose numbers or columns.
                if (!singleDose.SkipDose)
                {
                    if (dblOneUnitMgs == 0)
                    {
                        dblOneUnitMgs = singleDose.DoseAmount;

                        lblDrugType.Text = sDrugTypeDesc.ToString();
                        lblDoseType.Text = sDoseTypeDesc.ToString();
                    }

                    // Every non-skipped dose counts once here, whether or not it is a take-out.
                    TotalDoses = TotalDoses + 1;

                    PatientAmount = PatientAmount + singleDose.DoseAmount;

                    if (singleDose.TakeOut == true)
                    {
                        TotalTOBottles = TotalTOBottles + 1;
                    }

                    // These track the largest and smallest dose number seen. Example: doses
                    // numbered 1, 1 and 2 give 1 and 2, so split doses reads Yes; doses all
                    // numbered 1 read No.
                    if (singleDose.DoseNumber > iDoseNumber)
                    {
                        iDoseNumber = singleDose.DoseNumber;
                    }

                    if (singleDose.DoseNumber < iTopDoseNumber)
                    {
                        iTopDoseNumber = singleDose.DoseNumber;
                    }

                    if (singleDose.SpecialTakeout == true)
                    {
                        iSpecialTakeouts = iSpecialTakeouts + 1;
                    }

                    // Reset for each dose so that an earlier dose's bulk match is not carried
                    // over.
                    blnBulkUnit = false;

                    foreach (DataRowView drvBulkUnit in BulkUnitTypes)
                    {
                        // The row's id is converted to Int16 before comparing. The first matching
                        // row ends the search.
                        if (singleDose.InventoryUnitTypeId == Convert.ToInt16(drvBulkUnit["id"]))
                        {
                            blnBulkUnit =  true;
                            break;
                        }
                    }

                    // Example: a 60 mg dose in a bulk unit type and a 40 mg dose in any other type
                    // show Bulk 60 mgs, Unit 40 mgs and Total 100 mgs.
                    if (blnBulkUnit)
                    {
                        dblBulkTotalMgs = dblBulkTotalMgs + singleDose.DoseAmount;
                    }
                    else
                    {
                        dblUnitTotalMgs = dblUnitTotalMgs + singleDose.DoseAmount;
                    }

                    // Merges each split into the three columns by comparing its type descriptions
                    // with the current heading text. A split whose primary type matches neither
                    // heading 1 nor heading 2, and which has no secondary type, adds nothing.
                    foreach (SplitInventory splitInventory in singleDose.splitInventoryCollection)
                    {
                        // The first breakdown seen sets all three headings, ids and amounts
                        // outright, including any slot left empty in that split.
                        if (iSetInventoryTypes == 0)
                        {
                            lblInventory1Display.Text = splitInventory.PrimaryDoseTypeDesc;
                            iInv1ID = splitInventory.PrimaryDoseTypeId;

                            lblInventory2Display.Text = splitInventory.SecondaryDoseTypeDesc;
                            iInv2ID = splitInventory.SecondaryDoseTypeId;

                            lblInventory3Display.Text = splitInventory.ThirdDoseTypeDesc;
                            iInv3ID = splitInventory.ThirdDoseTypeId;

                            dblInv1Amount = splitInventory.PrimaryAmount;
                            dblInv2Amount = splitInventory.SecondaryAmount;
                            dblInv3Amount = splitInventory.ThirdAmount;

                            // Take-out doses count toward the column totals but not toward the
                            // window totals.
                            if (!singleDose.TakeOut)
                            {
                                dblInv1Window = splitInventory.PrimaryAmount;
                                dblInv2Window = splitInventory.SecondaryAmount;
                                dblInv3Window = splitInventory.ThirdAmount;
                            }

                            iSetInventoryTypes = 1;
                        }
                        else if (splitInventory.PrimaryDoseTypeDesc.Equals(lblInventory1Display.Text))
                        {
                            // Primary type matches column 1. Its amount goes there, and the
                            // secondary type is then placed in column 2 or column 3.
                            dblInv1Amount = dblInv1Amount + splitInventory.PrimaryAmount;

                            if (!singleDose.TakeOut)
                            {
                                dblInv1Window = dblInv1Window + splitInventory.PrimaryAmount;
                            }

                            if (splitInventory.SecondaryDoseTypeDesc != null)
                            {
                                // An empty column 2 heading means the first breakdown had no
                                // secondary type. The first later split that has one claims the
                                // column, and its amount replaces the earlier value rather than
                                // adding to it.
                                if ((lblInventory2Display.Text.Length == 0) && (lblInventory2Display.Text != "-"))
                                {
                                    lblInventory2Display.Text = splitInventory.SecondaryDoseTypeDesc;
                                    iInv2ID = splitInventory.SecondaryDoseTypeId;

                                    dblInv2Amount = splitInventory.SecondaryAmount;

                                    if (!singleDose.TakeOut)
                                    {
                                        dblInv2Window = splitInventory.SecondaryAmount;
                                    }
                                }
                                else if (splitInventory.SecondaryDoseTypeDesc.Equals(lblInventory2Display.Text))
                                {
                                    dblInv2Amount = dblInv2Amount + splitInventory.SecondaryAmount;

                                    if (!singleDose.TakeOut)
                                    {
                                        dblInv2Window = dblInv2Window + splitInventory.SecondaryAmount;
                                    }

                                    // The third type is only considered when the secondary matched
                                    // column 2. It follows the same rule: fill the column if its
                                    // heading is empty, else add when the descriptions match.
                                    if (splitInventory.ThirdDoseTypeDesc != null)
                                    {
                                        if ((lblInventory3Display.Text.Length == 0) && (lblInventory3Display.Text != "-"))
                                        {
                                            lblInventory3Display.Text = splitInventory.ThirdDoseTypeDesc;
                                            iInv3ID = splitInventory.ThirdDoseTypeId;

                                            dblInv3Amount = splitInventory.ThirdAmount;

                                            if (!singleDose.TakeOut)
                                            {
                                                dblInv3Window = splitInventory.ThirdAmount;
                                            }
                                        }
                                        else if (splitInventory.ThirdDoseTypeDesc.Equals(lblInventory3Display.Text))
                                        {
                                            dblInv3Amount = dblInv3Amount + splitInventory.ThirdAmount;

                                            if (!singleDose.TakeOut)
                                            {
                                                dblInv3Window = dblInv3Window + splitInventory.ThirdAmount;
                                            }
                                        }
                                    }
                                }
                                else if (splitInventory.SecondaryDoseTypeDesc.Equals(lblInventory3Display.Text))
                                {
                                    // Secondary type matches column 3, so its amount goes there. A
                                    // third type in this split then has no column left.
                                    dblInv3Amount = dblInv3Amount + splitInventory.SecondaryAmount;

                                    if (!singleDose.TakeOut)
                                    {
                                        dblInv3Window = dblInv3Window + splitInventory.SecondaryAmount;
                                    }

                                    if ((splitInventory.ThirdDoseTypeDesc != null) && (splitInventory.ThirdDoseTypeDesc.Length > 0))
                                    {
                                        blnAdditionalInventory = true;
                                    }
                                }
                            }
                        }
                        else if (splitInventory.PrimaryDoseTypeDesc.Equals(lblInventory2Display.Text))
                        {
                            // Primary type matches column 2. Column 3 is filled from this split's
                            // third type if that heading is still empty; otherwise the split's
                            // secondary amount is added to column 3 when the descriptions match.
                            dblInv2Amount = dblInv2Amount + splitInventory.PrimaryAmount;

                            if (!singleDose.TakeOut)
                            {
                                dblInv2Window = dblInv2Window + splitInventory.PrimaryAmount;
                            }
                            
                            if ((lblInventory3Display.Text.Length == 0) && (lblInventory3Display.Text != "-"))
                            {
                                lblInventory3Display.Text = splitInventory.ThirdDoseTypeDesc;
                                iInv3ID = splitInventory.ThirdDoseTypeId;

                                dblInv3Amount = splitInventory.ThirdAmount;

                                if (!singleDose.TakeOut)
                                {
                                    dblInv3Window = splitInventory.ThirdAmount;
                                }
                            }
                            else if ((splitInventory.SecondaryDoseTypeDesc != null) && (splitInventory.SecondaryDoseTypeDesc.Equals(lblInventory3Display.Text)))
                            {
                                dblInv3Amount = dblInv3Amount + splitInventory.SecondaryAmount;

                                if (!singleDose.TakeOut)
                                {
                                    dblInv3Window = dblInv3Window + splitInventory.SecondaryAmount;
                                }
                            }
                        }
                        else if (splitInventory.SecondaryDoseTypeDesc != null)
                        {
                            // Primary type matches neither column 1 nor column 2, but a secondary
                            // exists. An empty column 2 takes this split's primary type; otherwise
                            // the secondary is added to column 2 when it matches, and the third
                            // type follows the usual rule.
                            if ((lblInventory2Display.Text.Length == 0) && (lblInventory2Display.Text != "-"))
                            {
                                lblInventory2Display.Text = splitInventory.PrimaryDoseTypeDesc;
                                iInv2ID = splitInventory.PrimaryDoseTypeId;

                                dblInv2Amount = splitInventory.PrimaryAmount;

                                if (!singleDose.TakeOut)
                                {
                                    dblInv2Window = splitInventory.PrimaryAmount;
                                }
                            }
                            else if (splitInventory.SecondaryDoseTypeDesc.Equals(lblInventory2Display.Text))
                            {
                                dblInv2Amount = dblInv2Amount + splitInventory.SecondaryAmount;

                                if (!singleDose.TakeOut)
                                {
                                    dblInv2Window = dblInv2Window + splitInventory.SecondaryAmount;
                                }

                                if (splitInventory.ThirdDoseTypeDesc != null)
                                {
                                    if ((lblInventory3Display.Text.Length == 0) && (lblInventory3Display.Text != "-"))
                                    {
                                        lblInventory3Display.Text = splitInventory.ThirdDoseTypeDesc;
                                        iInv3ID = splitInventory.ThirdDoseTypeId;

                                        dblInv3Amount = splitInventory.ThirdAmount;

                                        if (!singleDose.TakeOut)
                                        {
                                            dblInv3Window = splitInventory.ThirdAmount;
                                        }
                                    }
                                    else if (splitInventory.ThirdDoseTypeDesc.Equals(lblInventory3Display.Text))
                                    {
                                        dblInv3Amount = dblInv3Amount + splitInventory.ThirdAmount;

                                        if (!singleDose.TakeOut)
                                        {
                                            dblInv3Window = dblInv3Window + splitInventory.ThirdAmount;
                                        }
                                    }
                                    else if (splitInventory.ThirdDoseTypeDesc.Equals(lblInventory3Display.Text))
                                    {
                                        dblInv3Amount = dblInv3Amount + splitInventory.ThirdAmount;

                                        if (!singleDose.TakeOut)
                                        {
                                            dblInv3Window = dblInv3Window + splitInventory.ThirdAmount;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                    // This display block runs after every dose, so labels are rewritten on each
                    // pass and the last non-skipped dose leaves the final values. Column 1 always
                    // shows, even as -1 mgs before any breakdown; the block after the loop hides
                    // it if no breakdown ever arrived.
                    lblInventory1Display.Visible = true;
                    lblInventory1.Visible = true;
                    lblInventory1.Text = dblInv1Amount.ToString() + " mgs";

                    // The column's dose type id goes where Display passes the requested dose type,
                    // with the same drug, phase and location.
                    inventoryDispense = inventoryDispenseCollection.GetInventoryDispense(iDrugType, iInv1ID, iPhaseType, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);

                    if (inventoryDispense != null)
                    {
                        // Unit counts show only when the milligrams per unit are above 0 and not
                        // 1, since at 1 the count would equal the milligrams. Example: 120 mgs at
                        // 40 mgs per unit shows (3). Column 1 alone decides whether the Total
                        // Count and Window Count captions show.
                        if ((inventoryDispense.dblOneUnitMgs != 1 ) && (inventoryDispense.dblOneUnitMgs > 0))
                        {
                            lblInventory1Amount.Visible = true;
                            lblInventory1Amount.Text = "(" + (dblInv1Amount / inventoryDispense.dblOneUnitMgs).ToString() + ")";

                            if (dblInv1Window > 0)
                            {
                                lblInventory1Window.Visible = true;
                                lblInventory1Window.Text = "(" + (dblInv1Window / inventoryDispense.dblOneUnitMgs).ToString() + ")";
                            }
                            else
                            {
                                lblInventory1Window.Visible = false;
                            }

                            lblTotalUnits.Visible = true;
                            lblWindowUnits.Visible = true;
                        }
                        else
                        {
                            lblInventory1Amount.Visible = false;
                            lblInventory1Window.Visible = false;
                            lblTotalUnits.Visible = false;
                            lblWindowUnits.Visible = false;
                        }
                    }
                    else
                    {
                        // Without a dispense record the two row captions are left as an earlier
                        // pass set them.
                        lblInventory1Amount.Visible = false;
                        lblInventory1Window.Visible = false;
                    }

                    // Columns 2 and 3 show only with a positive amount. An empty slot (0) or an
                    // untouched column (-1) stays hidden.
                    if (dblInv2Amount > 0)
                    {
                        lblInventory2Display.Visible = true;
                        lblInventory2.Visible = true;
                        lblInventory2Amount.Visible = true;
                        lblInventory2.Text = dblInv2Amount.ToString() + " mgs";

                        // Same lookup as for column 1, keyed by the column 2 dose type id.
                        inventoryDispense = inventoryDispenseCollection.GetInventoryDispense(iDrugType, iInv2ID, iPhaseType, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);

                        if (inventoryDispense != null)
                        {
                            if ((inventoryDispense.dblOneUnitMgs != 1) && (inventoryDispense.dblOneUnitMgs > 0))
                            {
                                lblInventory2.Visible = true;
                                // Example: 50 mgs at 25 mgs per unit shows (2). The window count
                                // uses the same divisor on the non-take-out amount.
                                lblInventory2Amount.Text = "(" + (dblInv2Amount / inventoryDispense.dblOneUnitMgs).ToString() + ")";

                                if (dblInv2Window > 0)
                                {
                                    lblInventory2Window.Visible = true;
                                    lblInventory2Window.Text = "(" + (dblInv2Window / inventoryDispense.dblOneUnitMgs).ToString() + ")";
                                }
                                else
                                {
                                    lblInventory2Window.Visible = false;
                                }
                            }
                            else
                            {
                                lblInventory2Amount.Visible = false;
                                lblInventory2Window.Visible = false;
                            }
                        }
                        else
                        {
                            lblInventory2Amount.Visible = false;
                            lblInventory2Window.Visible = false;
                        }
                    }
                    else
                    {
                        lblInventory2Display.Visible = false;
                        lblInventory2.Visible = false;
                        lblInventory2Amount.Visible = false;
                        lblInventory2Window.Visible = false;
                    }

                    // Column 3 follows exactly the rules of column 2, with its own id and amounts.
                    if (dblInv3Amount > 0)
                    {
                        lblInventory3Display.Visible = true;
                        lblInventory3.Visible = true;
                        lblInventory3Amount.Visible = true;
                        lblInventory3.Text = dblInv3Amount.ToString() + " mgs";

                        inventoryDispense = inventoryDispenseCollection.GetInventoryDispense(iDrugType, iInv3ID, iPhaseType, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);

                        if (inventoryDispense != null)
                        {
                            if ((inventoryDispense.dblOneUnitMgs != 1) && (inventoryDispense.dblOneUnitMgs > 0))
                            {
                                lblInventory3.Visible = true;
                                lblInventory3Amount.Text = "(" + (dblInv3Amount / inventoryDispense.dblOneUnitMgs).ToString() + ")";

                                if (dblInv3Window > 0)
                                {
                                    lblInventory3Window.Visible = true;
                                    lblInventory3Window.Text = "(" + (dblInv3Window / inventoryDispense.dblOneUnitMgs).ToString() + ")";
                                }
                                else
                                {
                                    lblInventory3Window.Visible = false;
                                }
                            }
                            else
                            {
                                lblInventory3Amount.Visible = false;
                                lblInventory3Window.Visible = false;
                            }
                        }
                        else
                        {
                            lblInventory3Amount.Visible = false;
                            lblInventory3Window.Visible = false;
                        }
                    }
                    else
                    {
                        lblInventory3Display.Visible = false;
                        lblInventory3.Visible = false;
                        lblInventory3Amount.Visible = false;
                        lblInventory3Window.Visible = false;
                    }

                    // Once the flag is set, the red discrepancy label stays visible on this pass
                    // and on every later one.
                    if (blnAdditionalInventory)
                    {
                        lblAddtlInventoryTypes.Visible = true;
                    }
                    else
                    {
                        lblAddtlInventoryTypes.Visible = false;
                    }
                }
            }

            // Any spread between the smallest and largest dose number counts as split doses.
            blnSplitDoses = !(iTopDoseNumber == iDoseNumber);

            // No split inventory was seen, either because there were no doses or no breakdowns.
            // All columns are hidden, and the split flag is No when there were no doses.
            if (dblInv1Amount < 0)
            {
                lblInventory1Display.Visible = false;
                lblInventory1.Visible = false;
                lblInventory1Amount.Visible = false;
                lblInventory1Window.Visible = false;

                lblInventory2Display.Visible = false;
                lblInventory2.Visible = false;
                lblInventory2Amount.Visible = false;
                lblInventory2Window.Visible = false;

                lblInventory3Display.Visible = false;
                lblInventory3.Visible = false;
                lblInventory3Amount.Visible = false;
                lblInventory3Window.Visible = false;

                blnSplitDoses = blnSplitDoses && TotalDoses > 0;
            }

            // These totals are written after the loop, so they cover all non-skipped doses whether
            // or not those doses had breakdowns.
            lblTotalMgs.Text = PatientAmount.ToString() + " mgs";
            lblTotalDoses.Text = TotalDoses.ToString();
            lblTotalTOBottles.Text = TotalTOBottles.ToString();
            lblSTO.Text = iSpecialTakeouts.ToString();

            if (blnSplitDoses)
            {
                lblSplitDoses.Text = "Yes";
            }
            else
            {
                lblSplitDoses.Text = "No";
            }

            // Labels are only ever turned red here. Nothing in this method restores their earlier
            // colour, so a later call with a zero count leaves an earlier red in place.
            if (TotalTOBottles > 0)
            {
                lblTotalTOBottles.ForeColor = Color.Red;
            }

            if (blnSplitDoses)
            {
                lblSplitDoses.ForeColor = Color.Red;
            }

            if (iSpecialTakeouts > 0)
            {
                lblSTO.ForeColor = Color.Red;
            }

            // Bulk and unit milligrams always add up to the total milligrams shown above, since
            // each dose goes to exactly one of them.
            lblBulkMgs.Text = dblBulkTotalMgs.ToString() + " mgs";
            lblUnitMgs.Text = dblUnitTotalMgs.ToString() + " mgs";
            
        }
        catch (TortaraException nex)
        {
            // The call stack is extended and the error is shown on screen. The method then
            // returns, with the labels filled as far as the walk got.
            nex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
            Error.Show(nex);
        }
        catch (Microsoft.Data.SqlClient.SqlException ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, ex));
        }
        catch(Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, ex)); 
        }
    }

        /// <summary>
        /// Fetches every dose type, with the argument passed as it stands, stores the result in the
        /// field and returns it. Display assigns the returned value to the same field.
        /// </summary>
        private DoseTypeCollection RetrieveDoseTypeCollectionData()
        {
            string CURRENT_METHOD = "RetrieveDoseTypeCollectionData()";

            try
            {
                // Blocks on the service call the same way LoadListsAndCombos does. A failure
                // arrives as an AggregateException and is wrapped by the general catch.
                doseTypeCollection = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.DoseTypes.DoseTypeCollectionServiceWrapper.GetDoseTypes(0)).Result;

                return doseTypeCollection;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, ex);
            }
            catch(Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, ex); 
            }
        }
        

    /// <summary>
    /// Disposes the designer component container when disposing is true. The base class then
    /// releases the child controls, including every label.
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
    }
}

/*
 * Supports the daily-pour form in three ways: it shows how much is left in the open bottles for
 * the selected drug, dose type and phase, it checks a split-inventory breakdown before saving, and
 * it builds a SingleDose record. SetInventoryLevels reads the combo boxes and the form's
 * oSplitInventory and _openBottleCollection. It asks the bottle service for the current volume of
 * each matching open bottle and fills up to three progress-bar and label pairs.
 * GetRowsAndCurrentRowInfo finds where the grid's current row sits in sorted order.
 * ValidateDailyPourForPatient runs its checks in a fixed order, may prompt the user to pick an
 * extra bottle for the secondary or third dose type, and stores the chosen bottle ids in form
 * fields. CreateSingleDose copies its arguments and the breakdown held by the split-inventory
 * control into a new SingleDose, and every method wraps other failures in TortaraException.
 */
using Solsalio.Client;
using Solsalio.Client.Pump;
using Solsalio.Remote.Shared;
using Solsalio.Remote.Shared.Inventory;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.OpenBottles;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Collections;


namespace Solsalio.Client
{
    /// <summary>
    /// Form for preparing the daily pour of unit doses.
    /// </summary>
    internal partial class PrepareDailyPour : MethCenteredSDIChildDoc, ISolsalioForm
    {
        //===================================================================================================
        // SetInventoryLevels()
        //===================================================================================================
        private void SetInventoryLevels()
        {
            // Shows the remaining volume of the open bulk bottles that match the selected drug,
            // site and dose type, using one progress bar and label pair each for the primary,
            // secondary and third dose types. Every pair starts blank and hidden, so a pair with
            // no matching bottle stays empty.
            string METHOD_NAME = "SetInventoryLevels()";
            try
            {
                // Reused for each of the three bottle lookups; it holds the last volume returned
                // by the bottle service, not a running total.
                double dblCurrentMlAmount = 0.0;
                
                lblDoseTypeDesc1.Text = "";
                lblDoseTypeAmt1.Text = "";
                pbDoseType1.Visible = false;
                
                lblDoseTypeDesc2.Text = "";
                lblDoseTypeAmt2.Text = "";
                // Stays 0 unless the split breakdown has a positive secondary amount; 0 skips the
                // whole secondary block below.
                int istDoseTypeID = 0;
                pbDoseType2.Visible = false;

                lblDoseTypeDesc3.Text = "";
                lblDoseTypeAmt3.Text = "";
                // Follows the same rule as the secondary id: it stays 0 unless there is a positive
                // third amount, and 0 skips the third block.
                int iThirdDoseTypeID = 0;
                pbDoseType3.Visible = false;

                // Convert.ToInt32 of a null SelectedValue gives 0, so an empty selection is passed
                // on as id 0.
                int iDrugTypeID = System.Convert.ToInt32(cboDrugType.SelectedValue);
                int iDoseTypeID = System.Convert.ToInt32(cboDoseType.SelectedValue);
                int iTempPhaseID = System.Convert.ToInt32(cboPhaseType.SelectedValue);

                // The wait cursor covers only the dispense lookup; the finally block restores the
                // default cursor if the lookup throws.
                this.Cursor = Cursors.WaitCursor;
                // Fetches the dispense record whose dblBottleMgs and dblOneUnitMgs size the bars
                // and unit counts below.
                inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(iDrugTypeID, iDoseTypeID, iTempPhaseID, this.MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);                                                                       
                this.Cursor = Cursors.Default;

                // With no dispense record for the primary combination, the method returns with
                // every pair still blank, so the secondary and third levels are not shown either.
                if (inventoryDispense == null)
                {
                    return;
                }
                // MaininventoryDispense keeps the primary record, because the inventoryDispense
                // field is overwritten by the secondary and third lookups. After this method the
                // field holds the last record fetched.
                MaininventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(iDrugTypeID, iDoseTypeID, iTempPhaseID, this.MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);                                                                       

                // SingleOrDefault returns null when the dose type id is not in the collection and
                // throws if the id appears twice. The null case turns off the split checks below.
                DoseType selectedDoseType = MainSDIForm.doseTypeCollection.Where(d => d.Id == iDoseTypeID).SingleOrDefault();

                // Check to see if this unit has a split dose
                if (selectedDoseType != null && oSplitInventory != null)
                {
                    // Only a positive amount turns on the secondary or third display; a dose type
                    // id with a zero amount is ignored.
                    if (oSplitInventory.SecondaryAmount > 0)
                    {
                        istDoseTypeID = this.oSplitInventory.SecondaryDoseTypeId;
                    }

                    if (oSplitInventory.ThirdAmount > 0)
                    {
                        iThirdDoseTypeID = this.oSplitInventory.ThirdDoseTypeId;                        
                    }
                }

                // First check to see if there is a primary bulk bottle that is open and the dose type was selected
                foreach (BulkBottleInfo oBulkBottleInfo in _openBottleCollection)
                {
                    // A bottle matches only when dose type, drug type and site all agree. The loop
                    // stops at the first match, so when several open bottles match, only the first
                    // in collection order is shown.
                    if (oBulkBottleInfo.DoseTypeId == iDoseTypeID &&
                        oBulkBottleInfo.DrugTypeId == iDrugTypeID &&
                        oBulkBottleInfo.SiteId == this.MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        this.Cursor = Cursors.Default;
                        // Task.Run(...).Result blocks the UI thread until the service answers. A
                        // failure surfaces as an AggregateException, which the general catch below
                        // wraps in a TortaraException.
                        dblCurrentMlAmount = Task.Run(() => OpenBottleCollectionServiceWrapper.GetCurrentBottleVolume(oBulkBottleInfo.Id)).Result; 

                        pbDoseType1.Minimum = 0;
                        // The bar's maximum is the larger of the record's bottle amount and the
                        // current volume, so Value never exceeds Maximum, which a ProgressBar
                        // would reject. A 1000 bottle holding 1200.4 gets Maximum 1200 and Value
                        // 1200; holding 640, it gets Maximum 1000 and Value 640.
                        if (inventoryDispense.dblBottleMgs > dblCurrentMlAmount)
                        {
                            pbDoseType1.Maximum = System.Convert.ToInt32(inventoryDispense.dblBottleMgs);
                        }
                        else
                        {
                            pbDoseType1.Maximum = System.Convert.ToInt32(dblCurrentMlAmount);
                        }
                        // Convert.ToInt32 rounds to the nearest integer and sends halves to the
                        // even neighbour, so 640.5 shows as 640 and 641.5 as 642.
                        pbDoseType1.Value = System.Convert.ToInt32(dblCurrentMlAmount);
                        pbDoseType1.Visible = true;

                        // When one unit takes more than 1, the label also shows how many units the
                        // volume covers. With a one-unit amount of 80, 640 reads "640 (8)" and 650
                        // reads "650 (8.125)".
                        if (inventoryDispense.dblOneUnitMgs > 1)
                        {
                            double dblUnitsAvailable = dblCurrentMlAmount / inventoryDispense.dblOneUnitMgs;
                            lblDoseTypeAmt1.Text = dblCurrentMlAmount.ToString() + " (" + dblUnitsAvailable.ToString() + ")";
                        }
                        else
                        {
                            // Here only the rounded bar value is shown, so the label and the bar
                            // always agree.
                            lblDoseTypeAmt1.Text = pbDoseType1.Value.ToString();
                        }

                        // Single throws if the dose type id is missing or duplicated; the general
                        // catch turns that into a TortaraException.
                        lblDoseTypeDesc1.Text = MainSDIForm.doseTypeCollection.Where(d => d.Id == iDoseTypeID).Single().DoseDescription;
                        break;
                    }
                }


                // Is there a Secondary Dose type?  If the original bulk bottle did not have enough we will approach it from that angle
                if (istDoseTypeID > 0)
                {
                    // Mirrors the primary block for the secondary dose type. It first fetches a
                    // fresh dispense record for that dose type, so the bottle amount and unit size
                    // come from the secondary type.
                    foreach (BulkBottleInfo oBulkBottleInfo in this._openBottleCollection)
                    {
                      
                        if (oBulkBottleInfo.DoseTypeId == istDoseTypeID &&
                            oBulkBottleInfo.DrugTypeId == iDrugTypeID &&
                            oBulkBottleInfo.SiteId == this.MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID)
                        {
                            // Overwrites the inventoryDispense field, reading the current location
                            // id through the framework App type.
                            inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(iDrugTypeID,
                                                                                                             istDoseTypeID,
                                                                                                             iTempPhaseID,
                                                                                                             ((Tortara.Framework.Common.Forms.App)
                                                                                                              this.
                                                                                                               MainSDIForm.
                                                                                                               appObject).
                                                                                                                 SiteList.
                                                                                                                 UserActiveSites.
                                                                                                                 CurrentLocation.ID);
                           
                            // Returning here also skips the third dose type, leaving its pair
                            // blank even if it has an open bottle.
                            if (inventoryDispense == null)
                            {
                                return;
                            }
                            
                            // The wait cursor is shown only around the volume query.
                            this.Cursor = Cursors.WaitCursor;
                            dblCurrentMlAmount = Task.Run(() => OpenBottleCollectionServiceWrapper.GetCurrentBottleVolume(oBulkBottleInfo.Id)).Result; 

                            pbDoseType2.Minimum = 0;
                            this.Cursor = Cursors.Default;
                            // Uses the same maximum rule as the primary bar, based on the
                            // secondary record's bottle amount.
                            if (inventoryDispense.dblBottleMgs > dblCurrentMlAmount)
                            {
                                pbDoseType2.Maximum = System.Convert.ToInt32(inventoryDispense.dblBottleMgs);
                            }
                            else
                            {
                                pbDoseType2.Maximum = System.Convert.ToInt32(dblCurrentMlAmount);
                            }
                            pbDoseType2.Value = System.Convert.ToInt32(dblCurrentMlAmount);
                            pbDoseType2.Visible = true;

                            // Follows the same unit breakdown and rounding rules as the primary
                            // label, using the secondary record's one-unit amount.
                            if (inventoryDispense.dblOneUnitMgs > 1)
                            {
                                double dblUnitsAvailable = dblCurrentMlAmount / inventoryDispense.dblOneUnitMgs;
                                lblDoseTypeAmt2.Text = dblCurrentMlAmount.ToString() + " (" + dblUnitsAvailable.ToString() + ")";
                            }
                            else
                            {
                                lblDoseTypeAmt2.Text = pbDoseType2.Value.ToString();
                            }

                            // Single throws here if the secondary dose type id is not in the
                            // collection.
                            lblDoseTypeDesc2.Text =  MainSDIForm.doseTypeCollection.Where(d => d.Id == istDoseTypeID).Single().DoseDescription;                            
                            break;
                        }
                        
                    }
                }

                // Is there a Tertiary Dose type?  If the original bulk bottle did not have enough we will approach it from that angle
                if (iThirdDoseTypeID > 0)
                {
                    // Mirrors the secondary block for the third dose type, with the same
                    // first-match, fresh-record and early-return rules.
                    foreach (BulkBottleInfo oBulkBottleInfo in this._openBottleCollection)
                    {
                    
                        if (oBulkBottleInfo.DoseTypeId == iThirdDoseTypeID &&
                            oBulkBottleInfo.DrugTypeId == iDrugTypeID &&
                            oBulkBottleInfo.SiteId == this.MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID)
                        {
                            inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(iDrugTypeID,
                                                                                                             iThirdDoseTypeID,
                                                                                                             iTempPhaseID,
                                                                                                             ((Tortara.Framework.Common.Forms.App)
                                                                                                              this.
                                                                                                               MainSDIForm.
                                                                                                               appObject).
                                                                                                                 SiteList.
                                                                                                                 UserActiveSites.
                                                                                                                 CurrentLocation.ID);
                            // A missing dispense record for the third dose type ends the method
                            // with the primary and secondary pairs already filled.
                            if (inventoryDispense == null)
                            {
                                return;
                            }
                            this.Cursor = Cursors.WaitCursor;
                            dblCurrentMlAmount = Task.Run(() => OpenBottleCollectionServiceWrapper.GetCurrentBottleVolume(oBulkBottleInfo.Id)).Result; 
                            pbDoseType3.Minimum = 0;
                            this.Cursor = Cursors.Default;
                            if (inventoryDispense.dblBottleMgs > dblCurrentMlAmount)
                            {
                                pbDoseType3.Maximum = System.Convert.ToInt32(inventoryDispense.dblBottleMgs);
                            }
                            else
                            {
                                pbDoseType3.Maximum = System.Convert.ToInt32(dblCurrentMlAmount);
                            }
                            // Maximum was set to at least the current volume, so this Value is
                            // always in range.
                            pbDoseType3.Value = System.Convert.ToInt32(dblCurrentMlAmount);
                            pbDoseType3.Visible = true;

                            if (inventoryDispense.dblOneUnitMgs > 1)
                            {
                                double dblUnitsAvailable = dblCurrentMlAmount / inventoryDispense.dblOneUnitMgs;
                                lblDoseTypeAmt3.Text = dblCurrentMlAmount.ToString() + " (" + dblUnitsAvailable.ToString() + ")";
                            }
                            else
                            {
                                lblDoseTypeAmt3.Text = pbDoseType3.Value.ToString();
                            }

                            lblDoseTypeDesc3.Text = MainSDIForm.doseTypeCollection.Where(d => d.Id == iThirdDoseTypeID).Single().DoseDescription;
                            
                            break;
                        }
                        
                    }
                }
            }
            catch (TortaraException ex)
            {
                // Adds this method to the call-stack record of a TortaraException raised below and
                // rethrows it, so the trail lists each method the error passed through.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                // SQL errors and all other exceptions are wrapped with an empty message and this
                // method's name, so callers only ever see TortaraException from here.
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                // Restores the default cursor even when a lookup or service call throws after the
                // wait cursor was set.
                this.Cursor = Cursors.Default;
            }
        }

        //===================================================================================================
        // getGridRowCurrentIndexAndRows()
        //===================================================================================================
        private bool GetRowsAndCurrentRowInfo(out bool rowIsSelected, out int currentRowIndex, out ReadOnlyDataRowList rows)
        {
            // Reports where the grid's current row sits among the rows in sorted order and whether
            // that row is selected. The return value only says whether the grid has any data rows.
            string METHOD_NAME = "getGridRowCurrentIndexAndRows";
            // The out parameters get defaults first. If the current row is not found, index 0 and
            // not-selected come back, which looks the same as an unselected current first row.
            rowIsSelected = false;
            currentRowIndex = 0;
            rows = null;

            try
            {
                // Rows are taken in sort order, so the index matches the displayed order. With
                // sorted rows A, B and C and B current, the index is 1.
                rows = this.grdDailyPour.GetSortedDataRows(true);
                int iCounter = 0;
                foreach (DataRow oGridRow in rows)
                {
                    if (oGridRow == this.grdDailyPour.CurrentRow)
                    {
                        currentRowIndex = iCounter;
                        rowIsSelected = oGridRow.IsSelected;
                        break;
                    }
                    iCounter++;
                }
                // Returns true whenever the grid has rows, even if none of them is current.
                return this.grdDailyPour.DataRows.Count > 0;
            }
            catch (TortaraException ex)
            {
                // Records this method on the TortaraException's call stack before rethrowing it.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                // Any other failure is wrapped with this method's name.
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #region verify  the user input before saving it to the Database

        //===================================================================================================
        // ValidateDailyPourForPatient()
        //===================================================================================================                
        /// <summary>
        /// taking in the required parameters, this method is responsible for validating the data a user has inserted
        /// into the prepare daily pour form
        /// </summary>
        /// <param name="splitInventory">The split inventory object that contains the breakdown of the daily pour</param>
        /// <param name="totalAmountPerUnit">The total dose amount per unit</param>
        /// <param name="totalUnitsNeeded">The number of unit inventory being added</param>
        /// <param name="openBottleCollection">The collection of open bottles</param>
        /// <param name="bulkBottleInfoCollection">The collection of information regarding specific bulk bottles</param>
        /// <param name="siteId">The site identifier where the daily pour is being prepared</param>
        /// <param name="drugTypeDesc">The drug type description</param>
        /// <param name="doseTypeId">The selected primary dose type identifier</param>       
        /// <param name="errorMessage">The validation message</param>
        /// <returns>returns true if the data is valid, else it returns false and a populated error message</returns>
        private bool ValidateDailyPourForPatient(SplitInventory splitInventory, double totalAmountPerUnit, int totalUnitsNeeded, OpenBottleCollection openBottleCollection,BulkBottleInfoCollection bulkBottleInfoCollection, int siteId, string drugTypeDesc, int doseTypeId, out string errorMessage)
        {
            // Runs its checks in a fixed order and reports only the first failure, so the message
            // shown depends on that order: missing bottles and Zing limits first, then amounts,
            // then the split's own consistency, then bottle volumes, and last the primary dose
            // type match.
            string METHOD_NAME = "ValidateDailyPourForPatient";
            double invMlsNeeded = 0.0;
            BulkBottleInfo selectedBottleInfo = null;
            // Holds need minus bottle volume; a positive value is the shortfall offered to the
            // user.
            double bulkBottleOverage = 0.0;

            try
            {
                // A primary tier with a dose type and an amount but no source bottle id (0 or
                // below) fails at once. The message is a question, so whoever reads errorMessage
                // decides whether to offer opening a bottle.
                if (splitInventory.PrimaryDoseTypeId > 0 && splitInventory.PrimarySourceBulkBottleId <= 0 && splitInventory.PrimaryAmount > 0)
                {
                    errorMessage = "The Primary Dose Form/Strength does not have a bulk bottle opened. You cannot create unit inventory from this Drug Name/Dose Form/Strength combination without first opening a bulk bottle. Would you like to open a bulk bottle?";
                    return false;
                }

                // Zing dosing accepts only the primary dose type, so any secondary or third dose
                // type id fails here, even with a zero amount.
                if (ZingDosing && (splitInventory.SecondaryDoseTypeId > 0 || splitInventory.ThirdDoseTypeId > 0))
                {
                    errorMessage = "Secondary or tertiary dose types are not supported when using Zing.";
                    return false;
                }

                // The limit is read from preferences on every call, whether or not Zing is in use.
                // It caps both the whole per-unit amount and the primary part: with a limit of
                // 100, a per-unit amount of 120 fails even if the primary part is 90.
                int maxZingDose = MainSDIForm.appObject.Preferences.GetIntPreference("MaxZingDose");
                if (ZingDosing && (totalAmountPerUnit > maxZingDose || splitInventory.PrimaryAmount > maxZingDose))
                {
                    errorMessage = string.Format("Zing does not support dose amounts greater than {0}.", maxZingDose);
                    return false;
                }

                // Applies the same missing-bottle rule as the primary tier to the secondary tier.
                if (splitInventory.SecondaryDoseTypeId > 0 && splitInventory.SecondarySourceBulkBottleId <= 0 && splitInventory.SecondaryAmount > 0)
                {
                    errorMessage = "The Secondary Dose Form/Strength does not have a bulk bottle opened. You cannot create unit inventory from this Drug Name/Dose Form/Strength combination without first opening a bulk bottle. Would you like to open a bulk bottle?";
                    return false;
                }

                // Applies the same missing-bottle rule to the third tier.
                if (splitInventory.ThirdDoseTypeId > 0 && splitInventory.ThirdSourceBulkBottleId <= 0 && splitInventory.ThirdAmount > 0)
                {
                    errorMessage = "The Third Dose Form/Strength does not have a bulk bottle opened. You cannot create unit inventory from this Drug Name/Dose Form/Strength combination without first opening a bulk bottle. Would you like to open a bulk bottle?";
                    return false;
                }

                // A per-unit amount of zero or below fails before the unit count is checked.
                if (totalAmountPerUnit <= 0)
                {
                    errorMessage = "Invalid Number of Units and/or Total Amount per Unit.";
                    return false;
                }

                // A unit count of zero or below fails with its own message.
                if (totalUnitsNeeded <= 0)
                {
                    errorMessage = "Please enter a valid Number of Units and/or Total Amount per Unit.";
                    return false;
                }

                // isValid is checked after the amount checks, so a zero amount reports the amount
                // message rather than the discrepancy message.
                if (!splitInventory.isValid)
                {
                    errorMessage = "There is a discrepency between the Total Amount per Unit being added and the Split Inventory calculations. Please correct the problem and try again.";
                    return false;
                }

                // Check the primary mls needs
                if (splitInventory.PrimaryDoseTypeId > 0 && splitInventory.PrimaryAmount > 0)
                {
                    // The total needed from the primary bottle is the per-unit primary amount
                    // times the number of units; 40 per unit for 3 units needs 120.
                    invMlsNeeded = splitInventory.PrimaryAmount * totalUnitsNeeded;
                    if (openBottleCollection.Contains(splitInventory.PrimaryBulkBottleKey))
                    {
                        // The bottle details are looked up by unit type, drug, primary dose type
                        // and the siteId argument.
                        selectedBottleInfo = bulkBottleInfoCollection.GetBulkBottleInfo(splitInventory.UnitTypeId, splitInventory.DrugTypeId, splitInventory.PrimaryDoseTypeId, siteId);
                        if (selectedBottleInfo != null)
                        {
                            bulkBottleOverage = invMlsNeeded - selectedBottleInfo.CurrentAmount;
                            if (bulkBottleOverage > 0)
                            {
                                errorMessage = "";
                            }
                        }
                    }
                    else if (splitInventory.PrimaryAmount != 0)
                    {
                        errorMessage = "Bulk Bottle is not open. Please open the appropriate bottle and try again.";
                        return false;
                    }
                }

                // Check the secondary mls needs
                if (splitInventory.SecondaryDoseTypeId > 0 && splitInventory.SecondaryAmount > 0)
                {
                    // The secondary need is worked out the same way, from the secondary per-unit
                    // amount.
                    invMlsNeeded = splitInventory.SecondaryAmount * totalUnitsNeeded;
                    if (openBottleCollection.Contains(splitInventory.SecondaryBulkBottleKey))
                    {
                        // The bottle lookup for this tier uses the site selected in cboSiteFilter.
                        selectedBottleInfo = bulkBottleInfoCollection.GetBulkBottleInfo(splitInventory.UnitTypeId, splitInventory.DrugTypeId, splitInventory.SecondaryDoseTypeId, Convert.ToInt32(cboSiteFilter.SelectedValue));
                        if (selectedBottleInfo != null)
                        {
                            // With 30 per unit for 4 units, 120 is needed; if the bottle has 100
                            // left, the overage is 20, the user is asked, and the dialog is told
                            // that 20 more is needed.
                            bulkBottleOverage = invMlsNeeded - selectedBottleInfo.CurrentAmount;
                            if (bulkBottleOverage > 0)
                            {
                                errorMessage = "The currently open " + cboDrugType.Text + " " + splitInventory.SecondaryDoseTypeDesc + " Bulk Bottle does not have enough medication to dispense the full amount of Unit Inventory you are attempting to create. You need " + bulkBottleOverage.ToString() + " mgs. more to create these inventory units. Would you like to select a secondary Bulk Bottle to handle the remaining amount of inventory needed?";
                                // Declining returns false, with errorMessage still holding this
                                // shortfall text.
                                if (MessageBox.Show(errorMessage,"",MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    InventorySelectBottle selectBottleDlg = new InventorySelectBottle();
                                    // Opens the bottle picker over the main form with the drug,
                                    // the secondary dose type, the shortfall and the filter site.
                                    // Only an OK result with a positive bottle id counts as a
                                    // choice.
                                    DialogResult selectBottleDlgResult = selectBottleDlg.Display(this.MainSDIForm, 1, long.Parse(cboDrugType.SelectedValue.ToString()), splitInventory.SecondaryDoseTypeId, "Inventory Select Bottle", false, true, bulkBottleOverage, Convert.ToInt32(cboSiteFilter.SelectedValue));

                                    long selectedBulkBottleId = 0;
                                    if (selectBottleDlgResult == System.Windows.Forms.DialogResult.OK)
                                    {
                                        selectedBulkBottleId = selectBottleDlg.BottleId;
                                    }

                                    if (selectedBulkBottleId > 0)
                                    {
                                        // The chosen bottle is kept in form fields as a side
                                        // effect of validation. These fields are written before
                                        // the third tier and the dose type check run, so a later
                                        // false return leaves them set.
                                        this.mbNeedSecondarySplitBulkBottle = true;
                                        this.mlSecondarySplitBottleId = selectedBulkBottleId;
                                    }
                                    else
                                    {
                                        // Cancelling or picking no bottle clears the fields and
                                        // fails validation, again with the shortfall text in
                                        // errorMessage.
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
                        // A positive secondary amount whose bottle key is not in the open
                        // collection always fails.
                        errorMessage = "Bulk Bottle is not open. Please open the appropriate bottle and try again.";
                        return false;
                    }
                }

                // Check the Tertiary mls needs
                if (splitInventory.ThirdDoseTypeId > 0 && splitInventory.ThirdAmount > 0)
                {
                    // The third tier follows the secondary rules, including the prompt and the
                    // dialog, and stores its choice in the third-split fields.
                    invMlsNeeded = splitInventory.ThirdAmount * totalUnitsNeeded;

                    if (openBottleCollection.Contains(splitInventory.ThirdBulkBottleKey))
                    {
                        
                        selectedBottleInfo = bulkBottleInfoCollection.GetBulkBottleInfo(splitInventory.UnitTypeId, splitInventory.DrugTypeId, splitInventory.ThirdDoseTypeId, Convert.ToInt32(cboSiteFilter.SelectedValue));
                        if (selectedBottleInfo != null)
                        {
                            bulkBottleOverage = invMlsNeeded - selectedBottleInfo.CurrentAmount;
                            if (bulkBottleOverage > 0)
                            {
                                errorMessage = "The currently open " + cboDrugType.Text + " " + splitInventory.ThirdDoseTypeDesc + " Bulk Bottle does not have enough medication to dispense the full amount of Unit Inventory you are attempting to create. You need " + bulkBottleOverage.ToString() + " mgs. more to create these inventory units. Would you like to select a secondary Bulk Bottle to handle the remaining amount of inventory needed?";
                                if (MessageBox.Show(errorMessage, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {

                                    InventorySelectBottle selectBottleDlg = new InventorySelectBottle();
                                    DialogResult selectBottleDlgResult = selectBottleDlg.Display(this.MainSDIForm, 1, long.Parse(cboDrugType.SelectedValue.ToString()), splitInventory.ThirdDoseTypeId, "Inventory Select Bottle", false, true, bulkBottleOverage, Convert.ToInt32(cboSiteFilter.SelectedValue));

                                    long selectedBulkBottleId = 0;
                                    if (selectBottleDlgResult == System.Windows.Forms.DialogResult.OK)
                                    {
                                        selectedBulkBottleId = selectBottleDlg.BottleId;
                                    }

                                    if (selectedBulkBottleId > 0)
                                    {
                                        this.mbNeedThirdSplitBulkBottle = true;
                                        this.mlThirdSplitBottleId = selectedBulkBottleId;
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
                        errorMessage = "Bulk Bottle is not open. Please open the appropriate bottle and try again.";
                        return false;
                    }
                }

                // Reached only when every other check passes. If the breakdown's primary dose type
                // differs from the one selected on the form, the method returns false with a
                // question, leaving the confirmation to whoever reads errorMessage.
                if (splitInventory.PrimaryDoseTypeId != doseTypeId)
                {
                    errorMessage = "When you overrode the calculated split inventory for this dose, you changed the primary dose type to something different.  If you save this inventory, it will be stored under the new primary dose type seen in the 'Split Inventory Breakdown' section. Are you sure you want to continue with adding this unit inventory?";
                    return false;
                }

                // Success is marked by null, not by an empty string.
                errorMessage = null;
                return true;

            }
            catch (TortaraException ex)
            {
                // Records this method on the TortaraException's call stack before rethrowing it.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                // Other failures, including those from the dialogs, are wrapped with this method's
                // name.
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion

        #region createSingleDose
        //===================================================================================================
        // CreateSingleDose()
        //===================================================================================================  
        private SingleDose CreateSingleDose(double totalDoseAmount, int drugTypeId, int doseTypeId, int invUnitTypeId, int patientId, int doseNumber, DateTime doseDate, DateTime takeOnDate, bool pbVoid, string currentPhase, int dosedBy, bool specialTakeout, int dosesReturned, int emptiesReturned, bool hasSplits, bool skipDose)
        {
            // Builds an unsaved SingleDose from the arguments plus the breakdown currently held by
            // ctrlSplitInventoryBreakdown.
            string METHOD_NAME = "CreateSingleDose";
            SingleDose singleDose = new SingleDose();        
            SplitInventory splitInventory = new SplitInventory(Convert.ToInt32(cboSiteFilter.SelectedValue));
            Solsalio.Remote.Shared.Inventory.SplitInventoryCollection splitInventoryCollection = new Solsalio.Remote.Shared.Inventory.SplitInventoryCollection();

            try
            {
                // The split data stored on the dose is the breakdown the control holds at call
                // time, so the user's edits to it must be finished before this runs.
                splitInventory = ctrlSplitInventoryBreakdown.oSplitInventory;

                singleDose.PatientID = patientId;
                singleDose.DoseNumber = doseNumber;
                // Converting to a short date string and back drops the time of day, so 14:30
                // becomes midnight of the same day; both steps use the current culture.
                singleDose.DoseDate = Convert.ToDateTime(doseDate.ToShortDateString());
                singleDose.TakeOnDate = Convert.ToDateTime(takeOnDate.ToShortDateString());
                singleDose.DosedBy = Convert.ToInt32(dosedBy);
                singleDose.InventoryUnitTypeId = invUnitTypeId;
                singleDose.DrugTypeId = drugTypeId;
                singleDose.PrimaryDoseTypeId = doseTypeId;
                singleDose.Void = pbVoid;
                singleDose.CurrentPhase = currentPhase;
                singleDose.SpecialTakeout = specialTakeout;
                singleDose.DosesReturned = dosesReturned;
                singleDose.EmptiesReturned = emptiesReturned;                
                singleDose.SkipDose = skipDose;
                // hasSplits is stored as given; the method does not derive it from the breakdown.
                singleDose.SplitDose = hasSplits;
                singleDose.DoseAmount = totalDoseAmount;

                
                // The dose always carries a one-element split collection, even when hasSplits is
                // false.
                splitInventoryCollection.Add(splitInventory);
                singleDose.splitInventoryCollection = splitInventoryCollection;




                return singleDose;
            }
            catch (TortaraException ex)
            {
                // Records this method on the TortaraException's call stack before rethrowing it.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                // Any other failure while filling the dose is wrapped with this method's name.
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion
    }
}

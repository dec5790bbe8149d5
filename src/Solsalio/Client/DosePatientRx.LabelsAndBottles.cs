/*
 * Supports the patient dosing form with label printing, bulk-bottle opening and inventory
 * bookkeeping. PrintLabels fetches the dispensing-rule warning texts and works out how many days
 * to label. It then either prints directly on a one-by-one label layout or hands off to the label
 * preparation dialog, first storing preparation records from singleDoseCollection when needed.
 * CalcTotalMgsNeeded totals split amounts into mgsRequiredCollection, while OpenBottle checks
 * ValidateOpen against the cached _openBottleCollection before asking the service to open a bottle
 * and reloading that cache. ValidateDose compares the expected span of a dose and its takeouts
 * with the days to the return date, caching the drug frequency in form fields, and the two Build
 * methods flatten split inventory and other-medication data into comma-separated strings. Every
 * method wraps failures in TortaraException tagged with the class and method name.
 */
#region Microsoft Directives

using System;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion

#region Tortara / Framework Directives

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;

using Solsalio.Integration.Forms;
using Solsalio.Common;
using Solsalio.Remote.Shared.Inventory;
using Tortara.Framework.Common.Forms;

using Solsalio.Common.Forms;
using Solsalio.Integration;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Dosing;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.PrepCode;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.OpenBottles;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Microsoft.Data.SqlClient;

#endregion

namespace Solsalio.Client
{
    public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Returns a boolean value indicating if there is at least one dose with drug type 
        /// having the spectiied unit type
        /// </summary>
        /// <param name="sUnitType"></param>
        /// <returns></returns>
        private bool HasInventoryType(string sUnitType)
        {
            string strMethod = "HasInventoryType()";
            try
            {
                // Walks the doses in order and stops at the first non-skipped dose whose inventory
                // unit type description equals sUnitType by case-sensitive string comparison;
                // skipped doses never match, and an empty collection returns false.
                bool bFound = false;
                foreach(SingleDose oSD in singleDoseCollection)
                {
                    if(!oSD.SkipDose)
                    {
                        // The unit type is looked up by the dose's InventoryUnitTypeId, and any
                        // exception from that lookup is wrapped by the catches below.
                        if(MainSDIForm.inventoryUnitTypeCollection[oSD.InventoryUnitTypeId].description == sUnitType)
                        {
                           bFound = true;
                           break;
                        }
                        if (bFound)
                            break;
                    }
                }
                return bFound;
            }
            catch (TortaraException oException)
            {
                // TortaraException gets this method pushed onto its call stack and is rethrown.
                // All other exceptions are wrapped with the class and method name.
                oException.CallStack.Push(CLASS_NAME, strMethod);
                // Rethrowing with throw oException restarts the exception's .NET stack trace at
                // this method, while CallStack keeps the chain of class and method names.
                throw oException;
            }
            catch (Microsoft.Data.SqlClient.SqlException oException)
            {
                // SqlException has its own catch but is wrapped exactly like any other exception,
                // with an empty message and the original passed along.
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
            catch (Exception oException)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
        }

        /// <summary>
        /// Generates a Split and Regular Inventory labels respectively.
        /// </summary>
        private void PrintLabels()
        {
            string strMethod = "PrintLabels()";
            string sSpMsg;
            string sMultMsg;
            string sWarnMsg;
            try
            {
                WriteDebug("In PrintLabels");
                int iTotalDaysToLabel = 0;
                bool bDeleteAllRecords = true;

                // labelPrinter is filled in by Retrieve below; its Columns and Rows then decide
                // between direct printing and the preparation dialog.
                LabelPrinter labelPrinter = new LabelPrinter(MainSDIForm.Server);
                LabelPreparation labelPreperation = new LabelPreparation(MainSDIForm);

                int iPhaseType = dose.doseInfo.iPhaseType;
                // The dispensing rule is found from the selected drug and dose types, the current
                // dose phase and the user's active location, and its ID keys the warning texts
                // fetched next.
                int iInventoryDispenseID = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(System.Convert.ToInt32(cboDrugType.SelectedValue), System.Convert.ToInt32(cboDoseType.SelectedValue), iPhaseType, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID).ID;

                // The three messages are preset to empty, filled by
                // GetLabelWarningsFromDispensingRuleID, and passed unchanged into every print,
                // insert and dialog call below.
                sSpMsg = "";
                sMultMsg = "";
                sWarnMsg = "";
                Solsalio.Common.Forms.Common.GetLabelWarningsFromDispensingRuleID(MainSDIForm.Server, iInventoryDispenseID, MainSDIForm.appObject, out sSpMsg, out sMultMsg, out sWarnMsg);

                WriteDebug("Before  if (this.MainSDIForm.appObject.Preferences.GetBoolPreference(PrintDispenseDateLabel))");
                // iTotalDaysToLabel is the takeout day count from nudTODays, plus one when the
                // PrintDispenseDateLabel preference is on; for example, 3 takeout days becomes 4
                // labelled days with the preference and stays 3 without it.
                if (MainSDIForm.appObject.Preferences.GetBoolPreference("PrintDispenseDateLabel"))
                {
                    iTotalDaysToLabel = System.Convert.ToInt16(nudTODays.Value) + 1;
                }
                else
                {
                    iTotalDaysToLabel = System.Convert.ToInt16(nudTODays.Value);
                }

                WriteDebug("Before labelPrinter.Retrieve(LabelOptions.enuPatientDosingLabels, labelPrinter);");
                // Retrieve loads the patient dosing label setup into labelPrinter itself, so
                // Columns and Rows are only meaningful after this call.
                labelPrinter.Retrieve(MethEnumerators.LabelOptions.enuPatientDosingLabels, labelPrinter);
                WriteDebug("After labelPrinter.Retrieve(LabelOptions.enuPatientDosingLabels, labelPrinter);");

                // A layout of exactly one column and one row prints straight from here, and any
                // other layout defers to the LabelPreparation dialog.
                if (labelPrinter.Columns == 1 && labelPrinter.Rows == 1)
                {
                    if (singleDoseCollection == null) 
                    {
                        bDeleteAllRecords = true;
                    }
                    

                    // A multi-dose bottle prints without storing preparation records, passing the
                    // daily dose parsed from lblDailyDose and a 1 where the single-dose path
                    // passes 0 and 0; non-numeric label text throws and is wrapped below.
                    if (dose.doseInfo.bMultiDoseBottle)
                    {
                        WriteDebug("Before labelPreperation.PrintLabels(labelPrinter,");
                        // Both direct-print calls pass the same label options, user, site,
                        // machine, program area and the current date as both start and end; only
                        // the dose amounts and the delete flag differ.
                        labelPreperation.PrintLabels(labelPrinter, 1, MethEnumerators.LabelOptions.enuPatientDosingLabels, MethEnumerators.LabelSelection.enuPatientSpecific, MainSDIForm.appObject.UserID, CommonMethods.GetUserSiteID(MainSDIForm.appObject), MainSDIForm.appObject.MachineName, "Dosing", MainSDIForm.CurrentDate.ToString(), MainSDIForm.CurrentDate.ToString(), false, iTotalDaysToLabel, System.Convert.ToDouble(this.lblDailyDose.Text), 1, MainSDIForm.CurrentPatientID, System.Convert.ToInt16(this.cboDoseType.SelectedValue), System.Convert.ToInt16(this.cboDrugType.SelectedValue), sSpMsg, sMultMsg, dose.doseInfo.bMultiDoseBottle, null, bDeleteAllRecords, "", "", dose.doseInfo.bBlindDose, MainSDIForm.appObject.Preferences.GetBoolPreference("PrintDispenseDateLabel"), true, sWarnMsg);
                        WriteDebug("After labelPreperation.PrintLabels(labelPrinter,");
                    }
                    else
                    {
                        
                        WriteDebug("Before preperationCollectionMgr.InsertfromSingleDoseCollection(singleDoseCollection,");
                        // Task.Run moves the service call onto a thread-pool thread and .Result
                        // blocks the form until it returns; a failure arrives as an
                        // AggregateException, which the general catch wraps, and the returned
                        // value is discarded.
                        _ = Task.Run(() => PreparationCollectionServiceWrapper.InsertfromSingleDoseCollection(new Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.PrepCollectionDTO()
                        {
                            poSingleDoseCollection = singleDoseCollection,
                            piUserId = MainSDIForm.appObject.UserID,
                            piSiteId = MainSDIForm.appObject.SiteID,
                            psWorkstationID = MainSDIForm.appObject.MachineName,
                            psProgramArea = "Dosing",
                            pbDeleteAllRecords = true,
                            psLabelInstructions = sSpMsg,
                            psMultiDoseInstructions = sMultMsg,
                            warningMsg = sWarnMsg
                        })).Result;
                        WriteDebug("After preperationCollectionMgr.InsertfromSingleDoseCollection(singleDoseCollection,");
                        // The insert itself is sent pbDeleteAllRecords = true, and the print call
                        // that follows gets false, whereas the multi-dose path above passes true.
                        bDeleteAllRecords = false;

                        
                        WriteDebug("Before labelPreperation.PrintLabels(labelPrinter,");
                        labelPreperation.PrintLabels(labelPrinter, 1, MethEnumerators.LabelOptions.enuPatientDosingLabels, MethEnumerators.LabelSelection.enuPatientSpecific, MainSDIForm.appObject.UserID, CommonMethods.GetUserSiteID(MainSDIForm.appObject), MainSDIForm.appObject.MachineName, "Dosing", MainSDIForm.CurrentDate.ToString(), MainSDIForm.CurrentDate.ToString(), false, iTotalDaysToLabel, 0, 0, MainSDIForm.CurrentPatientID, System.Convert.ToInt16(this.cboDoseType.SelectedValue), System.Convert.ToInt16(this.cboDrugType.SelectedValue), sSpMsg, sMultMsg, dose.doseInfo.bMultiDoseBottle, null, bDeleteAllRecords, "", "", dose.doseInfo.bBlindDose, MainSDIForm.appObject.Preferences.GetBoolPreference("PrintDispenseDateLabel"), true, sWarnMsg);
                        WriteDebug("After labelPreperation.PrintLabels(labelPrinter,");
                    }
                }
                else
                {
                    // With no dose collection nothing is inserted and the dialog receives true for
                    // its delete flag; otherwise preparation records are stored first and the
                    // dialog receives false.
                    if (singleDoseCollection == null)
                    {
                        bDeleteAllRecords = true;
                    }
                    else
                    {
                        _ = Task.Run(() => PreparationCollectionServiceWrapper.InsertfromSingleDoseCollection(new Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.PrepCollectionDTO()
                        {
                            poSingleDoseCollection = singleDoseCollection,
                            piUserId = MainSDIForm.appObject.UserID,
                            piSiteId = MainSDIForm.appObject.SiteID,
                            psWorkstationID = MainSDIForm.appObject.MachineName,
                            psProgramArea = "Dosing",
                            pbDeleteAllRecords = true,
                            psLabelInstructions = sSpMsg,
                            psMultiDoseInstructions = sMultMsg,
                            warningMsg = sWarnMsg
                        })).Result;
                        bDeleteAllRecords = false;
                    }


                    // The dialog is opened by type name with a positional argument array (patient,
                    // display id, daily dose, days, drug type, dose type, user, site, program
                    // area, machine, then the rest), so the order must match what LabelPreparation
                    // reads.
                    MainSDIForm.ShowDialogDoc("Solsalio.Client.LabelPreparation", "Label Preparation", 121, false, 0, 0, new object[] {MainSDIForm.CurrentPatientID, this.MainSDIForm.CurrentDisplayID, System.Convert.ToDouble(this.lblDailyDose.Text), iTotalDaysToLabel , System.Convert.ToInt32(this.cboDrugType.SelectedValue), System.Convert.ToInt32(this.cboDoseType.SelectedValue) , MainSDIForm.appObject.UserID , MainSDIForm.appObject.SiteID , "Dosing" , MainSDIForm.appObject.MachineName, 0, bDeleteAllRecords, 1, "", MainSDIForm});
                }
                WriteDebug("Leaving PrintLables");
                // labelPreperation is created for both branches and disposed here once label
                // output is done.
                labelPreperation.Dispose();
            }
            catch (TortaraException oException)
            {
                oException.CallStack.Push(CLASS_NAME, strMethod);
                throw oException;
            }
            catch (Microsoft.Data.SqlClient.SqlException oException)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
            catch (Exception oException)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
        }


        /// <summary>
        /// Method to calculate total amount of drugs needed in order to be dispensed
        /// </summary>
        private void CalcTotalMgsNeeded()
        {
            string strMethod = "CalcTotalMgsNeeded()";
            SplitInventory oSplInv = null;
            try
            {
                //Clear Mgs Required
                mgsRequiredCollection.Clear();

                // Totals are rebuilt from an empty collection on each call. Only the first split
                // entry of each dose is read, and doses that are skipped or whose unit type lacks
                // has_multiple_doses add nothing.
                foreach ( SingleDose oSD in singleDoseCollection)
                {
                    // Indexing [0] requires every dose to have at least one split entry; an empty
                    // split collection throws and is wrapped as TortaraException.
                    oSplInv = oSD.splitInventoryCollection[0];

                    if(!oSD.SkipDose && MainSDIForm.inventoryUnitTypeCollection[oSplInv.UnitTypeId].has_multiple_doses)
                    {
                        //Calculate Primary Mgs Needed
                        if(oSplInv.PrimaryAmount > 0)
                        {
                            // The lookup uses the split's PrimaryBulkBottleKey, while new entries
                            // get a Key of unit type-drug type-dose type such as 2-1-5, so an
                            // amount is added to an existing entry only when those keys are equal.
                            // Example: two doses each needing 40 under the same key give one entry
                            // of 80.
                            if(!mgsRequiredCollection.Contains(oSplInv.PrimaryBulkBottleKey))
                            {
                                // Each new entry is constructed with the user's current active
                                // location id.
                                MgsRequired oMgsRequired = new MgsRequired(this.MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);
                                oMgsRequired.iDoseTypeID = oSplInv.PrimaryDoseTypeId;
                                oMgsRequired.dblTotalMgsNeeded = oSplInv.PrimaryAmount;
                                oMgsRequired.iDrugTypeID = oSplInv.DrugTypeId;
                                oMgsRequired.iUnitTypeID = oSplInv.UnitTypeId;
                                oMgsRequired.Key = oMgsRequired.iUnitTypeID + "-"+ oMgsRequired.iDrugTypeID + "-" + oMgsRequired.iDoseTypeID;
                                mgsRequiredCollection.Add(oMgsRequired);
                            }
                            else
                            {
                                 mgsRequiredCollection[oSplInv.PrimaryBulkBottleKey].dblTotalMgsNeeded += oSplInv.PrimaryAmount;
                            }
                        }

                        //Calculate Secondary Mgs
                        if(oSplInv.SecondaryAmount > 0)
                        {
                            // Secondary and third amounts follow the same create-or-accumulate
                            // rule, keyed by their own bulk bottle keys and dose type ids, so one
                            // dose can add to up to three different entries.
                            if(!mgsRequiredCollection.Contains(oSplInv.SecondaryBulkBottleKey))
                            {
                                MgsRequired oMgsRequired = new MgsRequired(this.MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);
                                oMgsRequired.iDoseTypeID = oSplInv.SecondaryDoseTypeId;
                                oMgsRequired.dblTotalMgsNeeded = oSplInv.SecondaryAmount;
                                oMgsRequired.iDrugTypeID = oSplInv.DrugTypeId;
                                oMgsRequired.iUnitTypeID = oSplInv.UnitTypeId;
                                oMgsRequired.Key = oMgsRequired.iUnitTypeID + "-"+ oMgsRequired.iDrugTypeID + "-" + oMgsRequired.iDoseTypeID;
                                mgsRequiredCollection.Add(oMgsRequired);
                            }
                            else
                            {
                                 mgsRequiredCollection[oSplInv.SecondaryBulkBottleKey].dblTotalMgsNeeded += oSplInv.SecondaryAmount;
                            }
                        }

                        //Calculate Third Mgs Needed
                        if(oSplInv.ThirdAmount > 0)
                        {
                            if(!mgsRequiredCollection.Contains(oSplInv.ThirdBulkBottleKey))
                            {
                                MgsRequired oMgsRequired = new MgsRequired(this.MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);
                                oMgsRequired.iDoseTypeID = oSplInv.ThirdDoseTypeId;
                                oMgsRequired.dblTotalMgsNeeded = oSplInv.ThirdAmount;
                                oMgsRequired.iDrugTypeID = oSplInv.DrugTypeId;
                                oMgsRequired.iUnitTypeID = oSplInv.UnitTypeId;
                                oMgsRequired.Key = oMgsRequired.iUnitTypeID + "-"+ oMgsRequired.iDrugTypeID + "-" + oMgsRequired.iDoseTypeID;
                                mgsRequiredCollection.Add(oMgsRequired);
                            }
                            else
                            {
                                mgsRequiredCollection[oSplInv.ThirdBulkBottleKey].dblTotalMgsNeeded += oSplInv.ThirdAmount;
                            }
                        }
                    }
                }
            }
            catch (TortaraException oException)
            {
                oException.CallStack.Push(CLASS_NAME, strMethod);
                throw oException;
            }
            catch (Microsoft.Data.SqlClient.SqlException oException)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
            catch (Exception oException)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
            
        }

        /// <summary>
        /// Opens the specified bulk bottle and refreshes the open bottles and inventory levels.
        /// </summary>
        /// <returns></returns>
        private bool OpenBottle(int iDrugTypeID, int iDoseTypeID, long lBulkBottleID, string sComment)
        {

            string strMethod = "OpenBottle()";
            try
            {
                // The open is refused without calling the service when the cached open-bottle list
                // already holds a bottle for this drug and dose type at the current location;
                // ValidateOpen shows the message itself.
                if (!ValidateOpen(iDrugTypeID, iDoseTypeID))
                {
                    return false;
                }

                // A return of 0 is treated as success, and any other value makes OpenBottle return
                // false without touching the cache; the call blocks the form through
                // Task.Run(...).Result.
                int iReturnId = Task.Run(() => OpenBottleCollectionServiceWrapper.OpenBottle(MainSDIForm.appObject.SiteID, lBulkBottleID, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName, "")).Result;

                if(iReturnId == 0)
                {
                    // The cache is cleared and replaced with a fresh load so later ValidateOpen
                    // checks see the new bottle. Inventory levels are then recomputed for the drug
                    // and dose types selected in the combo boxes, not the method's parameters.
                    _openBottleCollection.Clear();
                    _openBottleCollection = MainSDIForm.LoadOpenBottleCollection("");

                    this.SetInventoryLevels(System.Convert.ToInt16(cboDrugType.SelectedValue), System.Convert.ToInt16(cboDoseType.SelectedValue));
                    return true;
                }
                else
                {
                    return false;
                }
                
            }
            catch (TortaraException oException)
            {
                oException.CallStack.Push(CLASS_NAME, strMethod);
                throw oException;
            }
            catch (Microsoft.Data.SqlClient.SqlException oException)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
            catch (Exception oException)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
        }

        /// <summary>
        /// Checks that no bottle is already open for the drug type and dose type at the current location.
        /// </summary>
        /// <param name="iDrugTypeID"></param>
        /// <param name="iDoseTypeID"></param>
        /// <returns></returns>
        private bool ValidateOpen(int iDrugTypeID, int iDoseTypeID)
        {
            string strMethod = "ValidateOpen()";
            try
            {
                // Only the cached _openBottleCollection is scanned, so the check is as current as
                // its last load. A bottle matches when its dose type, drug type and site id equal
                // the requested types and the user's current active location; the first match
                // shows its barcode and descriptions and returns false.
                foreach(BulkBottleInfo oOpenBB in _openBottleCollection)
                {
                    if (oOpenBB.DoseTypeId == iDoseTypeID && oOpenBB.DrugTypeId == iDrugTypeID && oOpenBB.SiteId == MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID)
                    {
                        MessageBox.Show("This workstation already has a bottle opened for the selected Inventory Type, Drug Type, and Dose Type.\n\nOpen Bottle Information \n-------------------------------- \nBulk Barcode #: " + oOpenBB.Id + "\nInventory Type: " + oOpenBB.UnitTypeDesc + "\nDrug Type: " + oOpenBB.DrugTypeDesc + "\nDose Type: " + oOpenBB.DoseTypeDesc + "\n\nPlease close this bottle before attempting to open a new bottle.", "Current Open Bottle", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // No match, including an empty cache, allows the open.
                return true;
            }
            catch (TortaraException oException)
            {
                oException.CallStack.Push(CLASS_NAME, strMethod);
                throw oException;
            }
            catch (Microsoft.Data.SqlClient.SqlException oException)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
            catch (Exception oException)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
        }

        private bool ValidateDose(int iDrugType, System.DateTime dteReturnDate, int iTotalTakeouts, System.DateTime dteSystemDate, bool bDoseInClinic) 
        {
            string strMethod = "ValidateDose()";
            try
            {
                int iLDrugFrequency = 0;
                int iDoseDays = 0;
                int iTotalDaysToTakeOut = 0;
                // The drug frequency in hours is fetched from the service only when the selected
                // drug type differs from the cached iGDrugType; otherwise the cached iGFrequency
                // is reused, so repeated checks for one drug make a single call.
                if (iGDrugType != System.Convert.ToInt16(cboDrugType.SelectedValue))
                {
                    short drugType = System.Convert.ToInt16(cboDrugType.SelectedValue);
                    // drugType is copied into a local, so the lambda running on the thread pool
                    // does not read the combo box from that thread.
                    iLDrugFrequency = Task.Run(() => DoseServiceWrapper.GetFrequencyByDrugType(drugType)).Result;

                    // The cache is updated only after the service returns, so a failed call leaves
                    // the previous drug type and frequency in place.
                    iGDrugType = System.Convert.ToInt16(cboDrugType.SelectedValue);
                    iGFrequency = iLDrugFrequency;
                }
                else
                {
                    iLDrugFrequency = iGFrequency;
                }
                /*'***********************
                 * Calculates the number of days until the end of the takeout
                 * 
                 * Defintions:
                 * Hours in a day:  24
                * *********************/
                
                if (iTotalTakeouts == 0)
                {
                    // With no takeouts the span is the frequency in whole days by integer
                    // division: 24 hours gives 1, 48 gives 2, and 36 also gives 1.
                    iDoseDays = iLDrugFrequency / 24 ;
                }
                else
                {
                    // With takeouts the span is one day plus one frequency interval per takeout,
                    // using the absolute count: frequency 24 with 3 takeouts gives 1 + 1 * 3 = 4
                    // days, and -3 takeouts gives the same.
                    iDoseDays = 1 + (iLDrugFrequency / 24) *  System.Math.Abs(iTotalTakeouts);
                }

                // The days from dteSystemDate to dteReturnDate come from DateDiff with the "d"
                // interval and are narrowed to Int16.
                iTotalDaysToTakeOut = System.Convert.ToInt16(Tortara.Framework.Common.CommonMethods.DateDiff(dteSystemDate, dteReturnDate, "d"));

                // Because && binds tighter than ||, this passes when the span equals the days to
                // return, or when the dose is in clinic and the span is exactly one day. Example:
                // a span of 4 with return in 4 days passes, and a span of 1 in clinic passes
                // whatever the return date.
                if (iDoseDays == iTotalDaysToTakeOut || bDoseInClinic && iDoseDays == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (TortaraException oException)
            {
                oException.CallStack.Push(CLASS_NAME, strMethod);
                throw oException;
            }
            catch (Microsoft.Data.SqlClient.SqlException oException)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
            catch (Exception oException)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
            
        }

        /// <summary>
        /// Builds a info string to serialize inventory setup on child windows.
        /// </summary>
        /// <param name="splitInventoryCol"></param>
        /// <param name="eSplitDoseTypes"></param>
        /// <param name="iTakeOutNumber"></param>
        /// <param name="iDoseNumber"></param>
        /// <param name="bSpecialTakeout"></param>
        /// <param name="bIsTakeout"></param>
        /// <returns></returns>
        public string BuildInfoString(SplitInventoryCollection splitInventoryCol, int eSplitDoseTypes, int iTakeOutNumber, int iDoseNumber, bool bSpecialTakeout, bool bIsTakeout)
        {
            string strMethod = "BuildInfoString()";
            try
            {
                // Entries are joined by commas and their fields by hyphens. Each entry is
                // amount-dose type-source bulk bottle-unit type-takeout flag, and the takeouts
                // form appends takeout number, dose number and special flag; Convert.ToInt16 turns
                // each flag into 1 or 0. Any other eSplitDoseTypes value returns an empty string.
                string sInfo = "";
                // bAddSeparator becomes true once any entry is written and is never reset, so
                // every later entry gets a leading comma.
                bool bAddSeparator = false;
                SplitInventory oSplitInventory;
                if (eSplitDoseTypes == (int) Tortara.Framework.WebAPI.Inventory.Shared.SplitDoseTypes.enuDoseDayWindow || 
                    eSplitDoseTypes == (int) Tortara.Framework.WebAPI.Inventory.Shared.SplitDoseTypes.enuDoseDayTakeouts )
                {
                    int iSplitCount = 0;
                    // Example for one split with primary 60, dose type 2, bottle 1001, unit type
                    // 1, not a takeout, plus secondary 20, dose type 3, bottle 1002:
                    // "60-2-1001-1-0,20-3-1002-1-0".
                    for(int i=0; i < splitInventoryCol.Count; i++)
                    {
                        oSplitInventory = splitInventoryCol[i];
                        // After the first split the primary entry always takes a leading comma; on
                        // the first split it is assigned rather than appended.
                        if (iSplitCount > 0)
                        {
                            if (oSplitInventory.PrimaryAmount > 0)
                            {
                                sInfo += "," + oSplitInventory.PrimaryAmount + "-" + oSplitInventory.PrimaryDoseTypeId + "-" + oSplitInventory.PrimarySourceBulkBottleId + "-" + oSplitInventory.UnitTypeId + "-" + System.Convert.ToInt16(bIsTakeout);
                                bAddSeparator = true;
                            }
                        }
                        else
                        {
                            if (oSplitInventory.PrimaryAmount > 0)
                            {
                                sInfo = oSplitInventory.PrimaryAmount + "-" + oSplitInventory.PrimaryDoseTypeId + "-" + oSplitInventory.PrimarySourceBulkBottleId + "-" + oSplitInventory.UnitTypeId + "-" + System.Convert.ToInt16(bIsTakeout);
                                bAddSeparator = true;
                            }
                            
                        }

                        //Secondary Inventory
                        if (oSplitInventory.SecondaryDoseTypeId > 0 )
                        {
                            // A secondary entry needs both a positive dose type id and a positive
                            // amount, whereas the primary needs only a positive amount.
                            if(oSplitInventory.SecondaryAmount > 0)
                            {
                                if (!bAddSeparator)
                                {
                                    sInfo += oSplitInventory.SecondaryAmount + "-" + oSplitInventory.SecondaryDoseTypeId + "-" + oSplitInventory.SecondarySourceBulkBottleId + "-" + oSplitInventory.UnitTypeId + "-" + System.Convert.ToInt16(bIsTakeout);
                                    bAddSeparator = true;
                                }
                                else
                                {
                                    sInfo += "," + oSplitInventory.SecondaryAmount + "-" + oSplitInventory.SecondaryDoseTypeId + "-" + oSplitInventory.SecondarySourceBulkBottleId + "-" + oSplitInventory.UnitTypeId + "-" + System.Convert.ToInt16(bIsTakeout);
                                    bAddSeparator = true;
                                }
                            }                            
                        }

                        //Third Inventory
                        if( oSplitInventory.ThirdDoseTypeId > 0)
                        {
                            // The third entry follows the same rules as the secondary, taking a
                            // comma only when something has already been written.
                            if (oSplitInventory.ThirdAmount > 0)
                            {
                                if( !bAddSeparator)
                                {
                                    sInfo += oSplitInventory.ThirdAmount + "-" + oSplitInventory.ThirdDoseTypeId + "-" + oSplitInventory.ThirdSourceBulkBottleId + "-" + oSplitInventory.UnitTypeId + "-" + System.Convert.ToInt16(bIsTakeout);
                                    bAddSeparator = true;
                                }
                                else
                                {
                                    sInfo += "," + oSplitInventory.ThirdAmount + "-" + oSplitInventory.ThirdDoseTypeId + "-" + oSplitInventory.ThirdSourceBulkBottleId + "-" + oSplitInventory.UnitTypeId + "-" + System.Convert.ToInt16(bIsTakeout);
                                    bAddSeparator = true;
                                }
                            }                            
                        }
                        // iSplitCount counts splits visited, not entries written, so it only
                        // separates the first split from the rest.
                        iSplitCount += 1;
                    }
                }
                else if( eSplitDoseTypes == (int) Tortara.Framework.WebAPI.Inventory.Shared.SplitDoseTypes.enuTakeouts ) 
                {
                    int iSplitCount = 0;
                    for( int i=0; i < splitInventoryCol.Count; i++)
                    {
                        oSplitInventory = splitInventoryCol[i];
                        // In the takeouts form, every secondary and third entry of a later split
                        // takes a leading comma, while in the first split the comma depends on
                        // bAddSeparator. Example with takeout flag true, takeout 2, dose 1 and
                        // special false: "60-2-1001-1-1-2-1-0".
                        if(iSplitCount > 0) 
                        {
                            if (oSplitInventory.PrimaryAmount > 0) 
                            {
                                sInfo += "," + oSplitInventory.PrimaryAmount + "-" + oSplitInventory.PrimaryDoseTypeId + "-" + oSplitInventory.PrimarySourceBulkBottleId + "-" + oSplitInventory.UnitTypeId + "-" + System.Convert.ToInt16(bIsTakeout) + "-" + iTakeOutNumber + "-" + iDoseNumber + "-" + System.Convert.ToInt16(bSpecialTakeout);
                                bAddSeparator = true;
                            }

                            //Secondary Info
                            if (oSplitInventory.SecondaryDoseTypeId > 0 && oSplitInventory.SecondaryAmount > 0) 
                            {
                                sInfo += "," + oSplitInventory.SecondaryAmount + "-" + oSplitInventory.SecondaryDoseTypeId + "-" + oSplitInventory.SecondarySourceBulkBottleId + "-" + oSplitInventory.UnitTypeId + "-" + System.Convert.ToInt16(bIsTakeout) + "-" + iTakeOutNumber + "-" + iDoseNumber + "-" + System.Convert.ToInt16(bSpecialTakeout);
                                bAddSeparator = true;
                            }

                            //Third Info
                            if (oSplitInventory.ThirdDoseTypeId > 0 && oSplitInventory.ThirdAmount > 0) 
                            {
                                sInfo += "," + oSplitInventory.ThirdAmount + "-" + oSplitInventory.ThirdDoseTypeId + "-" + oSplitInventory.ThirdSourceBulkBottleId + "-" + oSplitInventory.UnitTypeId + "-" + System.Convert.ToInt16(bIsTakeout) + "-" + iTakeOutNumber + "-" + iDoseNumber + "-" + System.Convert.ToInt16(bSpecialTakeout);
                                bAddSeparator = true;
                            }
                        }
                        else 
                        {
                            //Primary Info
                            if (oSplitInventory.PrimaryAmount > 0) 
                            {
                                // The first split's primary entry replaces sInfo, which is still
                                // empty at that point.
                                sInfo = oSplitInventory.PrimaryAmount + "-" + oSplitInventory.PrimaryDoseTypeId + "-" + oSplitInventory.PrimarySourceBulkBottleId + "-" + oSplitInventory.UnitTypeId + "-" + System.Convert.ToInt16(bIsTakeout) + "-" + iTakeOutNumber + "-" + iDoseNumber + "-" + System.Convert.ToInt16(bSpecialTakeout);
                                bAddSeparator = true;
                            }

                            //Secondary Inventory
                            if (oSplitInventory.SecondaryDoseTypeId > 0 && oSplitInventory.SecondaryAmount > 0) 
                            {
                                if (!bAddSeparator) 
                                {
                                    sInfo += oSplitInventory.SecondaryAmount + "-" + oSplitInventory.SecondaryDoseTypeId + "-" + oSplitInventory.SecondarySourceBulkBottleId + "-" + oSplitInventory.UnitTypeId + "-" + System.Convert.ToInt16(bIsTakeout) + "-" + iTakeOutNumber + "-" + iDoseNumber + "-" + System.Convert.ToInt16(bSpecialTakeout);
                                    bAddSeparator = true;
                                }
                                else 
                                {
                                    sInfo += "," + oSplitInventory.SecondaryAmount + "-" + oSplitInventory.SecondaryDoseTypeId + "-" + oSplitInventory.SecondarySourceBulkBottleId + "-" + oSplitInventory.UnitTypeId + "-" + System.Convert.ToInt16(bIsTakeout) + "-" + iTakeOutNumber + "-" + iDoseNumber + "-" + System.Convert.ToInt16(bSpecialTakeout);
                                    bAddSeparator = true;
                                }
                            }

                            //Third Inventory
                            if (oSplitInventory.ThirdDoseTypeId > 0 && oSplitInventory.ThirdAmount > 0) 
                            {
                                if (!bAddSeparator) 
                                {
                                    sInfo += oSplitInventory.ThirdAmount + "-" + oSplitInventory.ThirdDoseTypeId + "-" + oSplitInventory.ThirdSourceBulkBottleId + "-" + oSplitInventory.UnitTypeId + "-" + System.Convert.ToInt16(bIsTakeout) + "-" + iTakeOutNumber + "-" + iDoseNumber + "-" + System.Convert.ToInt16(bSpecialTakeout);
                                    bAddSeparator = true;
                                }
                                else 
                                {
                                    sInfo += "," + oSplitInventory.ThirdAmount + "-" + oSplitInventory.ThirdDoseTypeId + "-" + oSplitInventory.ThirdSourceBulkBottleId + "-" + oSplitInventory.UnitTypeId + "-" + System.Convert.ToInt16(bIsTakeout) + "-" + iTakeOutNumber + "-" + iDoseNumber + "-" + System.Convert.ToInt16(bSpecialTakeout);
                                    bAddSeparator = true;
                                }
                            }
                        }
                        iSplitCount += 1;
                    }
                }
                // The result is empty when no amount was positive or the split type was not one of
                // the handled values.
                return sInfo;
            }
            catch (TortaraException oException)
            {
                oException.CallStack.Push(CLASS_NAME, strMethod);
                throw oException;
            }
            catch (Microsoft.Data.SqlClient.SqlException oException)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
            catch (Exception oException)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
        }



        public string BuildOtherMedsInfoString(OtherMedicationInfoCollection otherMedicationInfoCollection)
        {
            
            string strMethod = "BuildOtherMedsInfoString()";
            try
            {
                // Only entries with dispense set are written, as drug type-dose type-units joined
                // by commas, and iCount places a comma before every written entry after the first.
                // Example: (1, 2, 10) and (3, 4, 5) give "1-2-10,3-4-5"; no dispensed entries give
                // an empty string.
                string sInfo = "";
                int iCount = 0;
                foreach(OtherMedicationInfo omi in otherMedicationInfoCollection)
                {
                    if(omi.dispense)
                    {
                        if(iCount >= 1)
                        {
                            sInfo +=",";
                        }
                        sInfo += omi.drug_type_id + "-" + omi.dose_type_id + "-" + omi.units;
                        iCount++;
                    }
                }
                return sInfo;
           }
           catch (TortaraException oException)
            {
                oException.CallStack.Push(CLASS_NAME, strMethod);
                throw oException;
            }
            catch (Microsoft.Data.SqlClient.SqlException oException)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
            catch (Exception oException)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, oException);
            }
            
        }
     
    }
}

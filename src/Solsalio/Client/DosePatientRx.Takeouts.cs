/*
 * Builds the day-by-day dose records for a takeout visit and keeps three things in step with each
 * other: the takeout count spinner, the return date picker and the dose tab controls.
 * RecalcTakeOuts turns a chosen return date into a takeout count through a remote service. It
 * checks that count against the takeout preference and the spinner bounds, may cap it at the end
 * of guest dosing, and then refreshes the tab through SetDoseTabFields. RecalcReturnDate works the
 * other way, from the count to a date. The bIsLoading flag makes these methods return without work
 * while values are being written by code. The fields iGDrugType and iGFrequency cache the
 * frequency of the last drug type fetched. AddSingleDose fills singleDoseCollection, and
 * ApplyPreApprovedOrders later rewrites those doses from the orders LoadFutureOrders stores.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.Common.Forms;

namespace Solsalio.Client
{
    public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Appends one dose to singleDoseCollection. First it asks doseTypeCollection to split
        /// dblDoseAmount across the open bottles at the user's current location. It then copies the
        /// parameters onto a new SingleDose. The two date strings are parsed with
        /// Convert.ToDateTime, so text that cannot be parsed raises a FormatException, which the
        /// general catch wraps. The split result is kept as the only entry of
        /// splitInventoryCollection, at index 0, which is where ApplyPreApprovedOrders later
        /// replaces it.
        /// </summary>
        private void AddSingleDose(double dblDoseAmount, int iDrugTypeId, int iDoseTypeId, int iInvUnitTypeId, int iPatientID, int iDoseNumber, string dteDoseDate, string dteTakeOnDate, bool bVoid, string sCurrentPhase, int iDosedBy, bool bSpecialTakeout, int iDosesReturned, int iEmptiesReturned, bool bHasSplits, bool bSkipDose, int iExceptionTypeID, bool bisTakeOut)
        {
            string sCurrMethodName = "AddSingleDose()";
            try
            {
                Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory foSplitInv = new Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
                // This result replaces the instance built on the line above; only the calculated
                // split is used from here on.
                foSplitInv = MainSDIForm.doseTypeCollection.CalculateSplitInventory(dblDoseAmount, iDoseTypeId, iInvUnitTypeId, iDrugTypeId, _openBottleCollection, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
                Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose foSingleDose = new Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose();
                foSingleDose.singleDoseAmounts = new Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseAmountCollection();
                foSingleDose.TakeOut = bisTakeOut;
                foSingleDose.SkipDose = bSkipDose;
                foSingleDose.SpecialTakeout = bSpecialTakeout;
                foSingleDose.SplitDose = bHasSplits;
                foSingleDose.Void = bVoid;
                foSingleDose.DoseAmount = dblDoseAmount;
                foSingleDose.DoseDate = Convert.ToDateTime(dteDoseDate);
                foSingleDose.TakeOnDate = Convert.ToDateTime(dteTakeOnDate);
                foSingleDose.DosedBy = iDosedBy;
                foSingleDose.DoseNumber = iDoseNumber;
                foSingleDose.DosesReturned = iDosesReturned;
                foSingleDose.DrugTypeId = iDrugTypeId;
                foSingleDose.EmptiesReturned = iEmptiesReturned;
                foSingleDose.ExceptionTypeID = iExceptionTypeID;
                foSingleDose.InventoryUnitTypeId = iInvUnitTypeId;
                foSingleDose.PatientID = iPatientID;
                // The primary dose type comes from the split result, not from iDoseTypeId.
                // ApplyPreApprovedOrders passes this stored value back in when it recalculates the
                // split.
                foSingleDose.PrimaryDoseTypeId = foSplitInv.PrimaryDoseTypeId;
                foSingleDose.ID = 0;
                foSingleDose.TransactionHdrId = 0;
                foSingleDose.CurrentPhase = sCurrentPhase;
                Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseAmount foPrimaryCurrentSingleDoseAmount = new Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseAmount();
                foPrimaryCurrentSingleDoseAmount.DoseAmount = foSplitInv.PrimaryAmount;
                foPrimaryCurrentSingleDoseAmount.DoseTypeID = foSplitInv.PrimaryDoseTypeId;
                foPrimaryCurrentSingleDoseAmount.SourceBottleId = foSplitInv.PrimarySourceBulkBottleId;
                // The primary amount is always added, even when it is zero. The secondary and
                // third amounts are added only when they are positive, so the list holds one to
                // three entries. For example, a split returning PrimaryAmount 50, SecondaryAmount
                // 20 and ThirdAmount 0 yields two entries.
                foSingleDose.singleDoseAmounts.Add(foPrimaryCurrentSingleDoseAmount);
                if (foSplitInv.SecondaryAmount > 0)
                {
                    foPrimaryCurrentSingleDoseAmount = new Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseAmount();
                    foPrimaryCurrentSingleDoseAmount.DoseAmount = foSplitInv.SecondaryAmount;
                    foPrimaryCurrentSingleDoseAmount.DoseTypeID = foSplitInv.SecondaryDoseTypeId;
                    foPrimaryCurrentSingleDoseAmount.SourceBottleId = foSplitInv.SecondarySourceBulkBottleId;
                    foSingleDose.singleDoseAmounts.Add(foPrimaryCurrentSingleDoseAmount);
                }
                if (foSplitInv.ThirdAmount > 0)
                {
                    foPrimaryCurrentSingleDoseAmount = new Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseAmount();
                    foPrimaryCurrentSingleDoseAmount.DoseAmount = foSplitInv.ThirdAmount;
                    foPrimaryCurrentSingleDoseAmount.DoseTypeID = foSplitInv.ThirdDoseTypeId;
                    foPrimaryCurrentSingleDoseAmount.SourceBottleId = foSplitInv.ThirdSourceBulkBottleId;
                    foSingleDose.singleDoseAmounts.Add(foPrimaryCurrentSingleDoseAmount);
                }
                foSingleDose.splitInventoryCollection = new Solsalio.Remote.Shared.Inventory.SplitInventoryCollection();
                foSingleDose.splitInventoryCollection.Add(foSplitInv);
                // The description is taken from the same split object that was just stored, so the
                // text matches the amounts recorded above.
                foSingleDose.SplitInventoryDescription = foSplitInv.SplitInvDescription();
                singleDoseCollection.AddNew(foSingleDose);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                // A TortaraException raised deeper down only gets this class and method pushed
                // onto its call stack before it is rethrown. SqlException and any other exception
                // are wrapped in a new TortaraException here instead. Because the TortaraException
                // catch comes first, an exception is never wrapped twice at one level. Every
                // method in this file uses the same three catches.
                exc.CallStack.Push(CLASS_NAME, sCurrMethodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sqlExc);
            }
            catch (System.Exception sysExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sysExc);
            }
        }

        /// <summary>
        /// Rewrites the amounts of doses already in singleDoseCollection from approved future
        /// orders of the listed order type IDs. A dose qualifies when its take-on date passes the
        /// IsDateInFuture check against a detail's processing date and the detail has status 1. For
        /// each dose it changes, the split inventory is recalculated. bCDBChange ends true only
        /// when at least one dose changed.
        /// </summary>
        private void ApplyPreApprovedOrders()
        {
            string sCurrMethodName = "ApplyPreApprovedOrders()";
            try
            {
                // The flag is cleared before the early returns, so a call that finds no orders or
                // no doses still leaves it false.
                bCDBChange = false;

                if (dose.futureOrderCollection.Count <= 0) return;

                if (singleDoseCollection.Count > 0)
                {
                    foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order currentOrder in dose.futureOrderCollection)
                    {                     
                        if (currentOrder.eOrderTypeID == 2 || currentOrder.eOrderTypeID == 5 || currentOrder.eOrderTypeID == 9 ||
                            currentOrder.eOrderTypeID == 3 || currentOrder.eOrderTypeID == 11 || currentOrder.eOrderTypeID == 12)
                        {
                            if (currentOrder.bApproved)
                            {
                                foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose singleDose in singleDoseCollection) //For each dose screen's duration
                                {
                                    // Every matching detail of every matching order is applied in
                                    // turn. When several match the same dose, the last one visited
                                    // sets its amount.
                                    foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl currentDtl in currentOrder.oOrderDoseChangeDtlCollection) //for each ord split mofidifcation detail
                                    {
                                        if (Tortara.Framework.Common.CommonMethods.IsDateInFuture(singleDose.TakeOnDate.ToString(),
                                                currentDtl.sProcessingDate, true, MainSDIForm.Server) && currentDtl.eOrderStatusID == 1)
                                        {
                                            switch (singleDose.DoseNumber)
                                            {
                                                case 1:
                                                    // For dose 1, when doseInfo.bSplitClinicOnly is set,
                                                    // the amounts of all four doses are added into this
                                                    // one dose. For example, detail amounts 40, 20, 0
                                                    // and 0 give dose 1 an amount of 60. Otherwise dose
                                                    // 1 takes only dblDose1Amount.
                                                    if (dose.doseInfo.bSplitClinicOnly)
                                                        singleDose.DoseAmount = currentDtl.dblDose1Amount + currentDtl.dblDose2Amount + currentDtl.dblDose3Amount + currentDtl.dblDose4Amount;
                                                    else
                                                        singleDose.DoseAmount = currentDtl.dblDose1Amount;
                                                    break;
                                                case 2:
                                                    singleDose.DoseAmount = currentDtl.dblDose2Amount;
                                                    break;
                                                case 3:
                                                    singleDose.DoseAmount = currentDtl.dblDose3Amount;
                                                    break;
                                                case 4:
                                                    singleDose.DoseAmount = currentDtl.dblDose4Amount;
                                                    break;
                                            }
                                            Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory ftSplitInv = new Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
                                            ftSplitInv = MainSDIForm.doseTypeCollection.CalculateSplitInventory(singleDose.DoseAmount, singleDose.PrimaryDoseTypeId, singleDose.InventoryUnitTypeId, singleDose.DrugTypeId, _openBottleCollection, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);

                                            // Requires that the dose already holds at least one
                                            // split entry, as AddSingleDose provides. The new
                                            // split is removed from index 0 and added at the end,
                                            // so with a single entry it takes the same place.
                                            singleDose.splitInventoryCollection.RemoveAt(0);
                                            singleDose.splitInventoryCollection.Add(ftSplitInv);
                                            singleDose.SplitInventoryDescription = ftSplitInv.SplitInvDescription();

                                            this.bCDBChange = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, sCurrMethodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sqlExc);
            }
            catch (System.Exception sysExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sysExc);
            }
        }

        /// <summary>
        /// Shifts the reference date forward by iTOs minus iSpecialTOs days to get a cutoff date.
        /// It then returns the IsDateInFuture result for the takeout date against that cutoff. For
        /// example, iTOs 6 and iSpecialTOs 2 give a cutoff four days after the reference date. If
        /// iSpecialTOs is larger than iTOs, the cutoff moves to an earlier date.
        /// </summary>
        private bool IsSpecialTakeout(int iSpecialTOs, int iTOs, string dteTakeoutDate, string dteReferenceDate)
        {
            string sCurrMethodName = "IsSpecialTakeout()";
            try
            {
                string sSpecialDate;
                DateTime dteReferenceDateTime = Convert.ToDateTime(dteReferenceDate);

                dteReferenceDateTime = dteReferenceDateTime.AddDays(iTOs - iSpecialTOs);
                // The cutoff is turned into a short date string in the current culture, because
                // IsDateInFuture takes strings. This also drops the time of day from the reference
                // date.
                sSpecialDate = dteReferenceDateTime.ToShortDateString();

                return Tortara.Framework.Common.CommonMethods.IsDateInFuture(dteTakeoutDate, sSpecialDate,
                        false, MainSDIForm.Server);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, sCurrMethodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sqlExc);
            }
            catch (System.Exception sysExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sysExc);
            }
        }

        private void LoadFutureOrders()
        {
            string sCurrMethodName = "LoadFutureOrders()";
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The existing collection is cleared before the remote call. If that call fails,
                // the old collection stays empty and is not replaced.
                dose.futureOrderCollection.Clear();

                //Load all future orders for patient
                dose.futureOrderCollection = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderCollectionServiceWrapper.GetOrderCollectionByRange(MainSDIForm.CurrentPatientID, MainSDIForm.CurrentDate, MainSDIForm.CurrentDate.AddDays(Convert.ToInt32(nudTODays.Value)))).Result; //remote call
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, sCurrMethodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sqlExc);
            }
            catch (System.Exception sysExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sysExc);
            }
            finally
            {
                // The cursor is restored in finally, so it returns to normal even when the load
                // throws.
                this.Cursor = Cursors.Default;
            }
        }

        private void LoadListsAndCombos()
        {
            string sCurrMethodName = "LoadListsAndCombos()";
            try
            {
                // Each combo is filled from the code table with the given ID. Binding must come
                // first, because the default selections set below depend on the items being
                // present.
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboDrugType, 7);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboDoseType, 60);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboDoseComment, 66);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboCollectedBy, 131, true, false);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboIDType, 132, true, false);

                // Clearing the selection stops a dose comment from being picked by default when
                // the list is bound.
                cboDoseComment.SelectedIndex = -1;
                
                // cboCollectedBy must be bound on the line above before this call, or there is no
                // item with that value to select.
                SelectPatientAsDefaultCollector();

                // cboAdministeredBy is bound only when the DualDosingStation preference is on.
                // Otherwise it keeps whatever items it already had.
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("DualDosingStation"))
                {
                    ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboAdministeredBy, 67);
                    cboAdministeredBy.SelectedIndex = -1;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, sCurrMethodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sqlExc);
            }
            catch (System.Exception sysExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sysExc);
            }
        }

        /// <summary>
        /// Selects the patient as the default collector.
        /// </summary>
        private void SelectPatientAsDefaultCollector()
        {
            string sCurrMethodName = "SelectPatientAsDefaultCollector";

            try
            {
                cboCollectedBy.SelectedValue = 1; // Patient
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, sCurrMethodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sqlExc);
            }
            catch (System.Exception sysExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sysExc);
            }
        }

        /// <summary>
        /// Derives a return date from the takeout count and shows the days until that date in
        /// lblDueBackIn. It does nothing while bIsLoading is set or while doseInfo is null.
        /// </summary>
        private void RecalcReturnDate()
        {
            string sCurrMethodName = "RecalcReturnDate()";
            try
            {
                if (bIsLoading == false)
                {
                    int iTODays = Convert.ToInt16(nudTODays.Value);
                    if ((dose.doseInfo != null))
                    {
                        int iFrequency;
                        // The frequency is fetched from the service only when the selected drug
                        // type differs from the cached iGDrugType. Both cache fields are then
                        // updated, so repeated calls for the same drug type skip the remote call.
                        if (iGDrugType != Convert.ToInt16(cboDrugType.SelectedValue))
                        {
                            this.Cursor = Cursors.WaitCursor;
                            var drugtype = Convert.ToInt16(cboDrugType.SelectedValue);
                            iFrequency = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Dosing.DoseServiceWrapper.GetFrequencyByDrugType(drugtype)).Result; //remote call
                            iGDrugType = Convert.ToInt16(cboDrugType.SelectedValue);
                            iGFrequency = iFrequency;
                            this.Cursor = Cursors.Default;
                        }
                        else
                        {
                            iFrequency = iGFrequency;
                        }
                        // Integer arithmetic truncates the result before 1 is added. For example,
                        // 6 days at frequency 24 gives 6 * 24 / 24 = 6, plus 1 = 7 days after the
                        // current date. Five days at frequency 12 gives 60 / 24 = 2, plus 1 = 3.
                        int iNewDueBackInDaysCount = iTODays * iFrequency / 24;
                        iNewDueBackInDaysCount = iNewDueBackInDaysCount + 1;


                        // bIsLoading is raised while the date is written, so RecalcTakeOuts,
                        // SetDoseTabFields or this method return without work if they are reached
                        // during the write.
                        bIsLoading = true;

                        // A disabled picker is left alone unless the patient returned early. In
                        // that case the date is parsed from the text of lblExceptionDateEarly.
                        if (dteReturnDate.Enabled == true)
                        {
                            dteReturnDate.BindableValue = (object)MainSDIForm.CurrentDate.AddDays(iNewDueBackInDaysCount);
                        }
                        else
                        {
                            if (bReturnedEarly.Equals(true))
                            {
                                dteReturnDate.BindableValue = (object)Convert.ToDateTime(this.lblExceptionDateEarly.Text);
                            }
                        }

                        // Computed from the date the picker now shows, whether this method set it
                        // or left it unchanged.
                        lblDueBackIn.Text = Tortara.Framework.Common.CommonMethods.DateDiff(MainSDIForm.CurrentDate, Convert.ToDateTime(dteReturnDate.BindableValue), "d").ToString();

                        bIsLoading = false;
                    }

                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, sCurrMethodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sqlExc);
            }
            catch (System.Exception sysExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sysExc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Turns the return date the user chose into a takeout count and writes that count into
        /// nudTODays. It checks the count against the MaximumTakeoutsAllowed preference and against
        /// the spinner's Maximum and Minimum. For guest dosing it may cap the count, and then it
        /// refreshes the dose split and the tab fields.
        /// </summary>
        private void RecalcTakeOuts()
        {
            string sCurrMethodName = "RecalcTakeOuts()";
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (bIsLoading == false)
                {
                    int iRecalculatedTakeouts;
                    int iFrequency;
                    System.DateTime curReturnDate;
                    short primDrugType;

                    iRecalculatedTakeouts = 0;
                    // When the selected drug type differs from the cached one, only the cached
                    // bGAllowTakeouts is checked. If takeouts are allowed, the whole recalculation
                    // block is skipped and control goes straight to the split and
                    // SetDoseTabFields.
                    if (iGDrugType != Convert.ToInt16(cboDrugType.SelectedValue))
                    {
                        if (bGAllowTakeouts == false)
                        {
                            // The spinner is zeroed and disabled under bIsLoading, so any call
                            // into the guarded methods during the change returns without work.
                            bIsLoading = true;
                            nudTODays.Value = 0;
                            nudTODays.Enabled = false;
                            bIsLoading = false;
                            return;
                        }
                    }
                    else
                    {

                        if (MainSDIForm.drugTypeCollection[Convert.ToInt16(cboDrugType.SelectedValue)].allow_takeouts == false)
                        {
                            bIsLoading = true;
                            nudTODays.Value = 0;
                            nudTODays.Enabled = false;
                            bIsLoading = false;
                            return;
                        }

                        // A return date on or before the current date is rejected, and the picker
                        // is reset to dose.dteReturnDate.
                        if (Convert.ToDateTime(dteReturnDate.BindableValue) <= MainSDIForm.CurrentDate)
                        {
                            MessageBox.Show("You cannot select a return date less than or equal to today. Please select a return date in the future.",
                                "Invalid Return Date", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            dteReturnDate.BindableValue = dose.dteReturnDate;
                            iRecalculatedTakeouts = 0;
                            return;
                        }

                        if (iGDrugType != Convert.ToInt16(cboDrugType.SelectedValue))
                        {

                            this.Cursor = Cursors.WaitCursor;
                            var drugtype = Convert.ToInt16(cboDrugType.SelectedValue);
                            iFrequency = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Dosing.DoseServiceWrapper.GetFrequencyByDrugType(drugtype)).Result; //remote call
                            iGDrugType = drugtype;
                            iGFrequency = iFrequency;
                            this.Cursor = Cursors.Default;
                        }
                        else
                        {
                            iFrequency = iGFrequency;
                        }
                        curReturnDate = System.Convert.ToDateTime(dteReturnDate.BindableValue);
                        primDrugType = Convert.ToInt16(cboDrugType.SelectedValue);
                        iRecalculatedTakeouts = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Dosing.DoseServiceWrapper.CalculateTakeOuts(curReturnDate, primDrugType, MainSDIForm.CurrentDate, iFrequency)).Result; //remote call

                        // The preference limit is checked before the spinner bounds. For example,
                        // with the preference at 13, a spinner Maximum of 10 and a computed count
                        // of 12, this check passes and the next one rejects the count. In that
                        // case the spinner keeps its value and RecalcReturnDate rebuilds the date
                        // from it.
                        if (iRecalculatedTakeouts > ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetIntPreference("MaximumTakeoutsAllowed"))
                        {
                            MessageBox.Show("You have selected a date that would produce a number of takeouts (" + iRecalculatedTakeouts.ToString() + ") greater than the system allows (" + ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetIntPreference("MaximumTakeoutsAllowed").ToString() + ").\n\n" +
                                "Please update the preference or select a return date that will produce less than the maximum number of allowed takeouts.",
                                "Invalid Number of Takeouts", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            iTOLoopBreak = 0;
                            // Only the preference branch moves the spinner to the limit before the
                            // date is recalculated. The two bounds branches below keep the current
                            // spinner value.
                            nudTODays.Value = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetIntPreference("MaximumTakeoutsAllowed");
                            RecalcReturnDate();
                            return;
                        }
                        else if (iRecalculatedTakeouts > nudTODays.Maximum)
                        {
                            MessageBox.Show("You have selected a date that would produce a number of takeouts (" + iRecalculatedTakeouts.ToString() + ") greater than the system allows based on the preference limiting the increase in the number of takeouts. " +
                                "Please update the preference or select a return date that will produce less than the maximum number of allowed takeouts.",
                                "Invalid Number of Takeouts", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            RecalcReturnDate();
                            return;
                        }
                        else if (iRecalculatedTakeouts < nudTODays.Minimum)
                        {
                            MessageBox.Show("You have selected a date that would produce a number of takeouts (" + iRecalculatedTakeouts.ToString() + ") less than the system allows based on the preference limiting the decrease in the number of takeouts. " +
                                "Please update the preference or select a return date that will produce more than the minimum number of allowed takeouts.",
                                "Invalid Number of Takeouts", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            RecalcReturnDate();
                            return;
                        }

                        // Reaching this point means the count is within the preference limit and
                        // the spinner bounds, so it can be written into nudTODays. It is written
                        // before the guest check because AdjustTakeoutsForGuestDoseSchedule reads
                        // its input from the spinner.
                        if (dose.bGuestDosingHere)
                        {
                            bIsLoading = true;
                            nudTODays.Value = iRecalculatedTakeouts;
                            bIsLoading = false;
                            iRecalculatedTakeouts = AdjustTakeoutsForGuestDoseSchedule();
                        }

                        bIsLoading = true;
                        nudTODays.Value = iRecalculatedTakeouts;
                        bIsLoading = false;
                    }

                    // The split is redone only for in-clinic dosing. SetDoseTabFields runs on
                    // every path that does not return early.
                    if ((dose.doseInfo.bDoseInClinic != false))
                    {
                        SplitDosewithTakeouts();
                    }

                    SetDoseTabFields();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, sCurrMethodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sqlExc);
            }
            catch (System.Exception sysExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sysExc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Caps the spinner's takeout count at the number of whole days from today's date on the
        /// local machine to guest_dose_end in the first row of the guest schedule. For example,
        /// with an end date 5 days away, a count of 7 becomes 5 and sets the special message flag;
        /// a count of 3 stays 3 and clears it. With no rows, the count and the flag are left
        /// unchanged.
        /// </summary>
        private int AdjustTakeoutsForGuestDoseSchedule()
        {
            string sCurrMethodName = "AdjustTakeoutsForGuestDoseSchedule";
            try
            {
                int iRecalculatedTakeouts = Convert.ToInt32(nudTODays.Value);

                // Get the number of takeouts between the return date and the end guest dosing
                if ((dsCurrentPtGuestDoseSchedule.Tables[0] != null) && (dsCurrentPtGuestDoseSchedule.Tables[0].Rows.Count > 0))
                {
                   
                    DateTime GuestDoseEndDate = Convert.ToDateTime(dsCurrentPtGuestDoseSchedule.Tables[0].Rows[0]["guest_dose_end"]);
                    DateTime reference = DateTime.Now.Date;

                    // TimeSpan.Days counts whole days only, so a time of day on the end date is
                    // dropped.
                    if (iRecalculatedTakeouts > GuestDoseEndDate.Subtract(reference).Days)
                    {
                        iRecalculatedTakeouts = GuestDoseEndDate.Subtract(reference).Days;
                        bGuestDoseTakeoutsAdjustedSpecialMessage = true;
                    }
                    else
                    {
                        bGuestDoseTakeoutsAdjustedSpecialMessage = false;
                    }
                }

                return iRecalculatedTakeouts;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, sCurrMethodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sqlExc);
            }
            catch (System.Exception sysExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sysExc);
            }
        }

        /// <summary>
        /// Refreshes the takeout spinner's colour, whether it is enabled, the day labels and the
        /// dose messages. It does nothing while bIsLoading is set.
        /// </summary>
        private void SetDoseTabFields()
        {
            string sCurrMethodName = "SetDoseTabFields()";
            try
            {
                if (bIsLoading != true)
                {

                    // A count of zero or less is shown in RoyalBlue and any positive count in Red.
                    // The colour is chosen from the value as it stands before the enabling logic
                    // below.
                    if ((Convert.ToDecimal(this.nudTODays.Value) <= Convert.ToDecimal(0)))
                    {
                        this.nudTODays.ForeColor = Color.RoyalBlue;
                    }
                    else
                    {
                        this.nudTODays.ForeColor = Color.Red;
                    }

                    RefreshDayLabels(true, false);

                    if ((dose.doseInfo != null))
                    {

                        //Disable takeouts field if drug type does not allow takeouts
                        if (iGDrugType != Convert.ToInt16(cboDrugType.SelectedValue))
                        {
                            if (bGAllowTakeouts == false)
                            {
                                nudTODays.Enabled = false;
                                nudTODays.Value = 0;
                            }
                            else
                            {
                                if (IsPatientEarly() == false)
                                {
                                    nudTODays.Enabled = true;
                                }
                            }
                        }
                        else
                        {
                            // For the cached drug type, the spinner is enabled only when that drug
                            // type allows takeouts and no STO order has been processed. It is also
                            // left unchanged for an early patient. Disabling here does not zero
                            // the value.
                            if (MainSDIForm.drugTypeCollection[Convert.ToInt16(cboDrugType.SelectedValue)].allow_takeouts == true && bProcessedSTOOrder == false)
                            {
                                if (IsPatientEarly() == false)
                                {
                                    nudTODays.Enabled = true;
                                }
                            }
                            else
                            {
                                nudTODays.Enabled = false;
                            }
                        }

                        // Dose records are rebuilt only when there is an inventory dispense. The
                        // special dose messages are refreshed in either case.
                        if (inventoryDispense != null)
                        {
                            FillSingleDosesCollection();
                        }

                        SetSpecialDoseMessages();
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, sCurrMethodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sqlExc);
            }
            catch (System.Exception sysExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sCurrMethodName, sysExc);
            }
        }
    }
}

/*
 * Partial of the DosePatientRx dosing screen that shows flag messages, checks pharmacy orders,
 * rebuilds the screen from fresh patient data, fills the inventory-level bars and adds a
 * supervised-dose notice. CheckOrders gathers special and titrate-type orders into the shared
 * STOOrder and ScheduledTitrateOrder fields, which ProcessTitrateDetoxOrder and ProcessSTOOrder
 * then act on. RefreshScreen reloads _openBottleCollection and the dose data before
 * SetInventoryLevels reads them, and the bIsLoading flag it sets keeps SetInventoryLevels idle
 * while controls are being refilled. Every method rethrows a TortaraException with its own name
 * pushed on the call stack, or wraps SQL and other exceptions into a new one.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions.UK;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.DrugTypes;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.DoseTypes;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.OpenBottles;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;

namespace Solsalio.Client
{
    /// <summary>
    /// Summary description for DosePatientRx.
    /// </summary>
    public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Flags
        /// <summary>
        /// Opens the flag dialog only when the dose holds flags or scheduled-event flags. When both
        /// are empty it disables the toolbar button instead, so the user is not offered an empty
        /// dialog.
        /// </summary>
        public void ShowFlags()
        {
            const string cMethodName = "ShowFlags()";

            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (dose.flagCollection.Count > 0 || 
                    dose.schedEventItemInfoCollectionFlagCollection.Count > 0)
                {
                    // The dialog receives an object array in a fixed order: the patient id as a
                    // string, the dose flags, then the scheduled-event flags.
                    MainSDIForm.ShowDialogDoc("Solsalio.Client.FlagMessages", "Flag Messages", 0, false, 0, 0, new Object[] { MainSDIForm.CurrentPatientID.ToString(), dose.flagCollection, dose.schedEventItemInfoCollectionFlagCollection });
                }
                else
                {
                    TSbtnShowFlags.Enabled = false;
                }
                this.Cursor = Cursors.Default;
            }
            catch (TortaraException nEx)
            {
                // A TortaraException already carries a call stack, so this method's name is added
                // and the same exception is rethrown rather than wrapped again.
                nEx.CallStack.Push(CLASS_NAME, cMethodName);
                throw (nEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                // SQL errors are wrapped with class and method names so callers only need to
                // handle TortaraException.
                throw new TortaraException("", CLASS_NAME, cMethodName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, cMethodName, e);
            }
        }
        #endregion Flags

        #region Pharmacy Orders
        /// <summary>
        /// Shows the order approval message for dosing, then scans every order it loaded. Immediate
        /// special orders are held in STOOrder and pending titrate-type orders in
        /// ScheduledTitrateOrder. The two process methods run when the message reported orders or
        /// any order is Immediate.
        /// </summary>
        public void CheckOrders()
        {
            const string cMethodName = "CheckOrders()";
            // The using block keeps the message object alive through the scan of
            // orderItemsCollection below and disposes it once CheckOrders finishes.
            using (OrderApprovalMessage orderMessage = new OrderApprovalMessage())
            {
                try
                {
                    bool haveOrders = false;

                    haveOrders = orderMessage.DisplayForDosing(MainSDIForm.CurrentPatientID, Solsalio.Common.MethEnumerators.OrderScreenTypes.PatientDosing, MainSDIForm);
                    if (haveOrders)
                    {
                        // RefreshScreen reloads data only when one of the Needs flags is set, so
                        // this flag must be raised before the call or the refresh would leave the
                        // old dose data in place.
                        NeedsDoseInfoRefresh = true;
                        RefreshScreen();
                    }

                    //Check for white salt and titrate/detox orders for current patient
                    foreach (Order order in orderMessage.orderItemsCollection)
                    {
                        // An immediate special order is stored only when none is held or the held
                        // one has the same id. Example: STOOrder id 0 and order 12 stores 12; held
                        // 12 and order 12 stores it again; held 12 and order 15 shows the warning
                        // and STOOrder stays 12.
                        if (order.eOrderTypeID == (int)OrderTypes.enuSpecials &&
                            order.Action == OrderActions.Immediate)
                        {
                            if (STOOrder.lOrderID != 0 && STOOrder.lOrderID != order.lOrderID)
                            {
                                MessageBox.Show("You should not have multiple Special Takeout orders for the same patient. The last order will be the order processed.", "Multiple Special Takeout Orders", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                STOOrder = order;
                                haveOrders = true;
                            }
                        }
                        else if (order.eOrderStatusID == (int)OrderStatuses.enuPending)
                        {
                            // Five order types count as titrate-type here, and only while pending.
                            // Example: held id 0 stores the new order; held id 7 shows the warning
                            // and keeps 7; a held id below zero is replaced by the new order.
                            if (order.eOrderTypeID == (int)OrderTypes.enuTitrateUp || order.eOrderTypeID == (int)OrderTypes.enuCustomTitrate ||
                                order.eOrderTypeID == (int)OrderTypes.enuVoluntaryDetox || order.eOrderTypeID == (int)OrderTypes.STABILIZING || order.eOrderTypeID == (int)OrderTypes.INDUCTION)
                            {
                                if (ScheduledTitrateOrder.lOrderID != 0)
                                {
                                    if (ScheduledTitrateOrder.lOrderID > 0)
                                    {
                                        MessageBox.Show("You should not have multiple Titrate/Detox orders for the same patient.  The latest order will be processed.", "Multiple Titrate/Detox Orders", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    else
                                    {
                                        //if titrate/detox order has been changed, use the new order          
                                        ScheduledTitrateOrder = order;
                                    }
                                }
                                else
                                {
                                    ScheduledTitrateOrder = order;
                                }
                            }
                        }
                        // Any Immediate order, whatever its type or status, makes the process
                        // methods run, even when DisplayForDosing returned false.
                        if (order.Action == OrderActions.Immediate)
                        {
                            haveOrders = true;
                        }
                    }
                    if (haveOrders)
                    {
                        // Titrate/detox handling runs before the STOOrder handling.
                        // ProcessTitrateDetoxOrder returns at once when no titrate order is held.
                        ProcessTitrateDetoxOrder();
                        ProcessSTOOrder();
                    }

                    // Future orders load only when the takeout days spinner is strictly above the
                    // preference. Example: preference 6 and spinner 7 loads them; spinner 6 does
                    // not.
                    if (Convert.ToInt32(nudTODays.Value) > Convert.ToInt32(MainSDIForm.appObject.Preferences.GetIntPreference("MaximumTakeoutsAllowed")))
                    {
                        LoadFutureOrders();
                    }

                    haveOrders = false;
                }
                catch (TortaraException nEx)
                {
                    nEx.CallStack.Push(CLASS_NAME, cMethodName);
                    throw nEx;
                }
                catch (Microsoft.Data.SqlClient.SqlException sqlEx)
                {
                    throw new TortaraException("", CLASS_NAME, cMethodName, sqlEx);
                }
                catch (Exception e)
                {
                    throw new TortaraException("", CLASS_NAME, cMethodName, e);
                }
            }
        }

        /// <summary>
        /// Acts only on a held titrate order that is both Immediate and pending. It first marks the
        /// order in progress on the server and then opens the Titrate/Detox dialog. Which arguments
        /// the dialog gets depends on whether the operator lookup and the order's misc info are
        /// both present.
        /// </summary>
        public void ProcessTitrateDetoxOrder()
        {
            const string cMethodName = "ProcessTitrateDetoxOrder()";
            try
            {
                int orderType = 0;
                if (ScheduledTitrateOrder.lOrderID == 0)
                {
                    return;
                }

                if (ScheduledTitrateOrder.Action == OrderActions.Immediate && ScheduledTitrateOrder.eOrderStatusID == (int)OrderStatuses.enuPending)
                {
                    // The operator value is looked up from the order type. A zero here, or an
                    // empty sMiscInfo, sends the user to fill in the schedule by hand.
                    int miscData = Solsalio.Common.Common.GetTitrateOperator(MainSDIForm.Server, ScheduledTitrateOrder.eOrderTypeID);
                    orderType = ScheduledTitrateOrder.eOrderTypeID;
                    // The date is parsed before the status update, so unparsable text throws while
                    // the order is still pending on the server.
                    DateTime orderDate = Convert.ToDateTime(ScheduledTitrateOrder.sNextProcessingDate);

                    this.Cursor = Cursors.WaitCursor;
                    // Task.Run(...).Result blocks the UI thread until the status update returns,
                    // so the dialog opens only after the order is in progress. A failure in the
                    // task surfaces as an AggregateException, which the general catch below wraps.
                    var response = Task.Run(() => OrderServiceWrapper.UpdateStatus((int)ScheduledTitrateOrder.lOrderID, (int)OrderStatuses.enuInProgress, MainSDIForm.appObject.UserID)).Result;
                    this.Cursor = Cursors.Default;

                    if (miscData == 0 || ScheduledTitrateOrder.sMiscInfo.Length == 0)
                    {
                        MessageBox.Show("A Titrate/Detox order has been set to start today.  Additional Information is required by the user before this order can be completed.  Please complete the Titrate/Detox schedule based on the Doctor's order.", "Complete Titrate/Detox Order", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The dialog receives the patient id, the order type and the next
                        // processing date in that order.
                        if (MainSDIForm.ShowDialogDoc("Solsalio.Client.TitrateDetox", "Titrate/Detox", 100, false, 0, 0, new Object[] { MainSDIForm.CurrentPatientID.ToString(), orderType, orderDate }) == DialogResult.Cancel)
                        {
                            // Cancelling the dialog sets the order back to pending, so a later
                            // CheckOrders can pick it up again.
                            _ = Task.Run(() => OrderServiceWrapper.UpdateStatus((int)ScheduledTitrateOrder.lOrderID, (int)OrderStatuses.enuPending, MainSDIForm.appObject.UserID)).Result;
                        }
                        // A fresh Order replaces the held one, so this order is not processed a
                        // second time from this field.
                        ScheduledTitrateOrder = new Order();
                    }
                    else
                    {
                        // When both operator and misc info exist, the dialog is opened with only
                        // the patient id, as a string array, and gets no order type or date.
                        MainSDIForm.ShowDialogDoc("Solsalio.Client.TitrateDetox", "Titrate/Detox", 100, false, 0, 0, new string[] { MainSDIForm.CurrentPatientID.ToString() });
                    }
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, cMethodName);
                throw (nEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, cMethodName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, cMethodName, e);
            }
            finally
            {
                // The finally block restores the cursor after the early return, after a normal
                // finish and after an exception.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion Pharmacy Orders

        #region Screen Setup
        /// <summary>
        /// Billing-episode state is reset on every call. Data reloads only when the screen is not
        /// closing, not locked, not dosing and at least one Needs flag is set. Tab selection,
        /// default button and payment focus are applied on every refresh that is not closing,
        /// whether data reloaded or not.
        /// </summary>
        public override void RefreshScreen()
        {
            const string cMethodName = "RefreshScreen()";
            try
            {
                GC.Collect();

                // These are cleared before the closing check, so even a refresh during close drops
                // the billing-episode dates and flags.
                billingEpisodeDates = null;
                billingEpisodeFlagHasShown = false;
                this.billingEpisodeFlagCollection.Clear();

                //Don't refresh if was just closed
                if (!_isClosing)
                {
                    // The preference is read again on each refresh, so a changed setting takes
                    // effect at the next refresh.
                    _stopDoseWhenMissingBE = MainSDIForm.appObject.Preferences.GetBoolPreference("DosingNoBillingEpisodeFlag");

                    //Don't refresh if have a summary always on (no patient data changed).
                    if (!IsLocked && !bIsDosing)
                    {
                        //Refresh data only if indicated by NeedsXXXXXXX flags.
                        if (NeedsPatientRefresh || NeedsDoseInfoRefresh || NeedsPaymentInfoRefresh || NeedsInventoryRefresh)
                        {
// The open-bottle list is reloaded first and shared with the main form. SetInventoryLevels later
// looks up bottles in _openBottleCollection.
_openBottleCollection = MainSDIForm.LoadOpenBottleCollection("");
MainSDIForm.openBottleCollection = _openBottleCollection;
                            FlagsHaveShown = false;

                            if (dose != null && dose.flagCollection != null)
                                dose.flagCollection.Clear();

                            // All four Needs flags are cleared before loading starts. If loading
                            // throws, no reload happens at the next refresh until something raises
                            // a flag again.
                            NeedsDoseInfoRefresh = false;
                            NeedsPatientRefresh = false;
                            NeedsPaymentInfoRefresh = false;
                            NeedsInventoryRefresh = false;
                           
                            // An inactive patient keeps the current values but locked. An invalid
                            // patient is cleared and then locked. Only the remaining case enables
                            // controls and loads data.
                            if (MainSDIForm.isInactive)
                            {
                                LockControls();
                            }
                            else if (MainSDIForm.isInvalid)
                            {
                                ClearControls();
                                LockControls();
                            }
                            else
                            {
                                EnableControls();
                                // bIsLoading stays true while controls are cleared and data loads,
                                // so SetInventoryLevels returns without work during that time. It
                                // is cleared only when LoadPatientData reports valid data.
                                bIsLoading = true;
                                ClearControls();
                                //Needed for setting value for "Financial Detox" Checkbox
                                PreferenceSetting();
                                bool dataIsValid = LoadPatientData();
                                if (dose != null && dose.paymentInfo != null)
                                {
                                    // The balance override starts from the patient's
                                    // MaxBalanceAllowed whenever payment info loaded, whether or
                                    // not the rest of the data was valid.
                                    dblMaxBalanceOverride = dose.paymentInfo.MaxBalanceAllowed;
                                }
                                // The collecting-party prompt runs even when the data is not
                                // valid.
                                CheckForCollectingParty();
                                // Dose-tab fields and the return date are computed only from valid
                                // data, since both read what LoadPatientData filled in.
                                if (dataIsValid)
                                {
                                    bIsLoading = false;
                                    SetDoseTabFields();
                                    RecalcReturnDate();
                                }
                            }
                            //Set default button based on prefernce
                            if (MainSDIForm.appObject.Preferences.GetBoolPreference("DosePatientDefaultButton"))
                            {
                                btnDosePrint.Focus();
                            }
                            else
                            {
                                btnDose.Focus();
                            }
                            // The financial detox flag and the grace-period counter restart at
                            // their initial values after every reload.
                            bFinancialDetoxFlag = false;
                            GracePeriodCheckCount = 0;
                            AuditInitialInfo();
                            SetDoseFromPumpVisibility();

                        }
                    }
                    // From here on the steps run on every refresh that is not closing, including
                    // when no data was reloaded.
                    TCDosePatient.SelectedTab = tabDosing;
                    base.RefreshScreen();
                    // NeedsRefreshing is cleared only after the base refresh has run.
                    base.NeedsRefreshing = false;
                    checkOrdersInRefresh = true;

                    SelectPatientAsDefaultCollector();

                    // Map buttons for upsell
                    base.MapButtonsForUpsell(this);
                    //Set default button based on prefernce
                    if (MainSDIForm.appObject.Preferences.GetBoolPreference("DosePatientDefaultButton"))
                    {
                        // The AcceptButton makes Enter press the chosen button. When
                        // DosePatientDefaultButton is true that is btnDosePrint, otherwise
                        // btnDose.
                        MainSDIForm.AcceptButton = btnDosePrint;
                        btnDosePrint.Focus();
                    }
                    else
                    {
                        MainSDIForm.AcceptButton = btnDose;
                        btnDose.Focus();
                    }
                    
                    // Show payment tab if necessary
                    CheckPaymentFocus();
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, cMethodName);
                throw (nEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, cMethodName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, cMethodName, e);
            }
        }

        /// <summary>
        /// Prompts only when collecting-party data was loaded, its first table has no rows and the
        /// DoseCollectorRequired preference is on. With a null dataset nothing is asked. Answering
        /// Yes launches the collecting-party editor.
        /// </summary>
        private void CheckForCollectingParty()
        {
            const string cMethodName = "CheckForCollectingParty";
            try
            {
                //Check for Collecting Parties here
                if (_patientCollectingParty != null && _patientCollectingParty.Tables[0].Rows.Count == 0)
                {
                    if (MainSDIForm.appObject.Preferences.GetBoolPreference("DoseCollectorRequired"))
                    {
                        if (MessageBox.Show("This patient has no patient collecting party defined. Would you like to define one now?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            LaunchCollectingParty();
                        }
                    }
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, cMethodName);
                throw (nEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, cMethodName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, cMethodName, e);
            }
        }
        #endregion Screen Setup

        #region Inventory
        /// <summary>
        /// Does nothing while bIsLoading is true. Otherwise it blanks all three inventory rows and
        /// finds the dispense settings for the drug, dose type, phase and current site. It then
        /// follows the dose type's secondary chain for at most two levels and fills each row from
        /// the first matching open bottle.
        /// </summary>
        private void SetInventoryLevels(int iDrugTypeID, int iDoseTypeID)
        {
            const string cMethodName = "SetInventoryLevels()";
            try
            {
                    if (!bIsLoading)
                {
                    double dblCurrentMgs = 0;
                    this.lblDoseTypeDesc1.Text = "";
                    this.lblDoseTypeAmt1.Text = "";
                    this.pbDoseType1.Visible = false;
                    this.lblDoseTypeDesc2.Text = "";
                    this.lblDoseTypeAmt2.Text = "";
                    // The secondary and tertiary ids are reset here so that a row left over from a
                    // previous dose type is not filled again.
                    this.iSecDoseTypeID = 0;
                    this.pbDoseType2.Visible = false;
                    this.lblDoseTypeDesc3.Text = "";
                    this.lblDoseTypeAmt3.Text = "";
                    this.iThirdDoseTypeID = 0;
                    this.pbDoseType3.Visible = false;

                    this.Cursor = Cursors.WaitCursor;
                    inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(iDrugTypeID, iDoseTypeID, dose.doseInfo.iPhaseType, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);
                    
                    this.Cursor = Cursors.Default;
                    // Without dispense settings for the main dose type, all three rows stay blank.
                    if (inventoryDispense == null)
                    {
                        return;
                    }

                    MaininventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(iDrugTypeID, iDoseTypeID, dose.doseInfo.iPhaseType, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);

                    // SingleOrDefault throws when two dose types share an id, and that exception
                    // is wrapped below. Example of the chain: type 5 with secondary 8, and 8 with
                    // secondary 11, fills rows for 5, 8 and 11; any secondary of 11 is ignored.
                    DoseType doseType = MainSDIForm.doseTypeCollection.Where(d => d.Id == iDoseTypeID).SingleOrDefault();
                    if (doseType != null)
                    {
                        if (doseType.SecondaryDoseType > 0)
                        {
                            this.iSecDoseTypeID = doseType.SecondaryDoseType;
                            DoseType doseType2 = MainSDIForm.doseTypeCollection.Where(d => d.Id == iSecDoseTypeID).SingleOrDefault();
                            if (doseType2 != null)
                            {
                                if (doseType2.SecondaryDoseType > 0)
                                {
                                    this.iThirdDoseTypeID = doseType2.SecondaryDoseType;
                                }
                            }
                        }
                    }

                    //List inventory in stock of Main Dosage 
                    foreach (BulkBottleInfo bulkBottleInfo in _openBottleCollection)
                    {
                        // The main row matches the bottle's drug, dose type and current site. The
                        // secondary and tertiary rows below match on drug and dose type only.
                        if (bulkBottleInfo.DoseTypeId == iDoseTypeID && bulkBottleInfo.DrugTypeId == iDrugTypeID && bulkBottleInfo.SiteId == MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID)
                        {
                            this.Cursor = Cursors.WaitCursor;
                            this.Cursor = Cursors.Default;

                            // The current volume comes from the service for this bottle, and the
                            // call blocks until it returns.
                            dblCurrentMgs = Task.Run(() => OpenBottleCollectionServiceWrapper.GetCurrentBottleVolume(bulkBottleInfo.Id)).Result;

                            pbDoseType1.Minimum = 0;
                            // The maximum is the larger of bottle capacity and current volume, so
                            // setting Value never exceeds Maximum, which would throw
                            // ArgumentOutOfRangeException. Example: capacity 1000 and current 1200
                            // give a maximum of 1200.
                            if (inventoryDispense.dblBottleMgs > dblCurrentMgs)
                            {
                                pbDoseType1.Maximum = Convert.ToInt32(inventoryDispense.dblBottleMgs);
                            }
                            else
                            {
                                pbDoseType1.Maximum = Convert.ToInt32(dblCurrentMgs);
                            }
                            pbDoseType1.Value = Convert.ToInt32(dblCurrentMgs);
                            this.pbDoseType1.Visible = true;

                            // Units are shown in parentheses only when one unit is a positive
                            // amount other than 1. Example: 500 current with 10 per unit shows
                            // "500 (50)". Otherwise the bar's integer value is shown.
                            if (inventoryDispense.dblOneUnitMgs != 1 && inventoryDispense.dblOneUnitMgs > 0)
                            {
                                lblDoseTypeAmt1.Text = dblCurrentMgs.ToString() + " (" + (dblCurrentMgs/inventoryDispense.dblOneUnitMgs).ToString() + ")";
                            }
                            else
                            {
                                lblDoseTypeAmt1.Text = pbDoseType1.Value.ToString();
                            }
                            // Single throws unless exactly one dose type has this id.
                            lblDoseTypeDesc1.Text = MainSDIForm.doseTypeCollection.Where(d => d.Id == iDoseTypeID).Single().DoseDescription;

                            // Only the first matching bottle is shown for each row.
                            break;
                        }
                    }

                    //List inventory in stock of Secondary Dosage 
                    if (this.iSecDoseTypeID > 0)
                    {
                        foreach (BulkBottleInfo bulkBottleInfo in _openBottleCollection)
                        {
                            if (bulkBottleInfo.DoseTypeId == iSecDoseTypeID && bulkBottleInfo.DrugTypeId == iDrugTypeID)
                            {
                                // A missing dispense setting for the secondary type returns from
                                // the whole method, which also leaves the tertiary row blank.
                                inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(iDrugTypeID, this.iSecDoseTypeID, dose.doseInfo.iPhaseType, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);
                                if (inventoryDispense == null)
                                {
                                    return;
                                }
                                this.Cursor = Cursors.WaitCursor;
                                dblCurrentMgs = Task.Run(() => OpenBottleCollectionServiceWrapper.GetCurrentBottleVolume(bulkBottleInfo.Id)).Result;
                                pbDoseType2.Minimum = 0;
                                this.Cursor = Cursors.Default;
                                // The same maximum rule as the main row applies, using the
                                // secondary type's bottle capacity.
                                if (inventoryDispense.dblBottleMgs > dblCurrentMgs)
                                {
                                    pbDoseType2.Maximum = Convert.ToInt32(inventoryDispense.dblBottleMgs);
                                }
                                else
                                {
                                    pbDoseType2.Maximum = Convert.ToInt32(dblCurrentMgs);
                                }
                                pbDoseType2.Value = Convert.ToInt32(dblCurrentMgs);
                                this.pbDoseType2.Visible = true;

                                if (inventoryDispense.dblOneUnitMgs != 1 && inventoryDispense.dblOneUnitMgs > 0)
                                {
                                    lblDoseTypeAmt2.Text = dblCurrentMgs.ToString() + " (" + (dblCurrentMgs / inventoryDispense.dblOneUnitMgs).ToString() + ")";
                                }
                                else
                                {
                                    lblDoseTypeAmt2.Text = pbDoseType2.Value.ToString();
                                }
                                lblDoseTypeDesc2.Text = MainSDIForm.doseTypeCollection.Where(d => d.Id == iSecDoseTypeID).Single().DoseDescription;

                                break;
                            }
                        }
                    }

                    //List inventory in stock of Tertiary Dosage 
                    if (this.iThirdDoseTypeID > 0)
                    {
                        foreach (BulkBottleInfo bulkBottleInfo in _openBottleCollection)
                        {
                            if (bulkBottleInfo.DoseTypeId == iThirdDoseTypeID && bulkBottleInfo.DrugTypeId == iDrugTypeID)
                            {
                                // The tertiary row uses its own dispense settings, so its capacity
                                // and unit size can differ from those of the rows above.
                                inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(iDrugTypeID, iThirdDoseTypeID, dose.doseInfo.iPhaseType, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);
                                if (inventoryDispense == null)
                                {
                                    return;
                                }
                                this.Cursor = Cursors.WaitCursor;
                                dblCurrentMgs = Task.Run(() => OpenBottleCollectionServiceWrapper.GetCurrentBottleVolume(bulkBottleInfo.Id)).Result;
                                pbDoseType3.Minimum = 0;
                                this.Cursor = Cursors.Default;
                                if (inventoryDispense.dblBottleMgs > dblCurrentMgs)
                                {
                                    pbDoseType3.Maximum = Convert.ToInt32(inventoryDispense.dblBottleMgs);
                                }
                                else
                                {
                                    pbDoseType3.Maximum = Convert.ToInt32(dblCurrentMgs);
                                }
                                pbDoseType3.Value = Convert.ToInt32(dblCurrentMgs);
                                this.pbDoseType3.Visible = true;
                                if (inventoryDispense.dblOneUnitMgs != 1 && inventoryDispense.dblOneUnitMgs > 0)
                                {
                                    lblDoseTypeAmt3.Text = dblCurrentMgs.ToString() + " (" + (dblCurrentMgs / inventoryDispense.dblOneUnitMgs).ToString() + ")";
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
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, cMethodName);
                throw (nEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, cMethodName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, cMethodName, e);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion Inventory

        /// <summary>
        /// Adds the supervised notice only when prescription-based dosing is on and the dose has a
        /// non-empty current RX number. The RX number goes through Convert.ToInt32, so a
        /// non-numeric value throws FormatException, which is wrapped below.
        /// </summary>
        private void CheckForSupervisedDose()
        {
            const string cMethodName = "CheckForSupervisedDose";
            try
            {
                if (MainSDIForm.appObject.Preferences.GetBoolPreference("UsePrescriptionBasedDosing"))
                {
                    if (dose != null && dose.CurrentRXNumber != null && dose.CurrentRXNumber.Length > 0)
                    {
                            // The prescription is fetched with a blocking service call, and only
                            // its Supervised flag is read.
                            PharmacyPrescription prescription = Task.Run(() => PharmacyPrescriptionServiceWrapper.GetPharmacyPrescription(Convert.ToInt32(dose.CurrentRXNumber))).Result;
                            if (prescription.Supervised)
                            {
                                lbSpecialNotifications.Items.Add("This Dose Must Be Supervised");
                            }
                    }
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, cMethodName);
                throw (nEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, cMethodName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, cMethodName, e);
            }
        }
    }
}

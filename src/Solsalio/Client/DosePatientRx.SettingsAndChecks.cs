/*
 * Applies the dosing form's preferences and security permissions to its controls and tabs, checks
 * a dose before it is given, loads dose data and adds up the entered dose amounts.
 * PreferenceSetting runs its own preference steps and then calls CheckForRxDosing,
 * CheckForDosingExceptionPreference and SecuritySetting in that order, so the security step can
 * disable controls that the preference steps enabled. CheckBeforeDosing runs the return-early
 * check, then CheckInventoryLevels, then ValidateDoseAmounts, and stops at the first one that
 * fails. Several methods read or replace shared fields: dose, which RetrieveDoseData loads,
 * inventoryDispense and MaininventoryDispense, the secondary and third dose type IDs, and
 * splitInventory. Each method wraps any failure in a TortaraException that carries its class and
 * method name.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;


using Solsalio.Common.Forms;
using Solsalio.Common;

using Tortara.Framework.WebAPI.Billing.Shared;

using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Shared;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Microsoft.Data.SqlClient;

using System.Threading.Tasks;

using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Dosing;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy;
using Tortara.Framework.WebAPI.Pharmacy.Shared;


using static Tortara.Framework.WebAPI.Shared.CommonEnumerators;
using static Solsalio.Common.MethEnumerators;





namespace Solsalio.Client
{
    public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Looks up a dispensing rule for the drug type and dose type and returns false, after a
        /// message, if none exists. It then follows the dose type's SecondaryDoseType link for at
        /// most two levels and requires a rule for each linked type too. For example, if dose type
        /// 5 links to 7 and 7 links to 9, rules are looked up for 5, 7 and 9. A missing rule for 7
        /// shows a message naming 7's description and returns false.
        /// </summary>
        private bool CheckInventoryLevels(int iDrugTypeID, int iDoseTypeID)
        {
            // Pushed onto the call stack, or stored in a new TortaraException, by the catch blocks
            // below.
            const string METHOD_NAME = "CheckInventoryLevels()";
            
            try
            {
                // While bIsLoading is true no lookup is made and the method returns true at once.
                if (!bIsLoading)
                {
                    // The wait cursor shows only during the first lookup. The finally block also
                    // restores the default cursor if any later step returns early or throws.
                    Cursor = Cursors.WaitCursor;
                    // The rule is keyed on drug type, dose type, the phase type from the loaded
                    // dose, and the current location. This means dose must already be loaded, as
                    // RetrieveDoseData does.
                    inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(iDrugTypeID, iDoseTypeID, dose.doseInfo.iPhaseType, ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);

                    Cursor = Cursors.Default;
                    
                    if (inventoryDispense == null)
                    {
                        // The message shows the drug type description and the dose type
                        // description so the user can see which pair has no rule.
                        MessageBox.Show("There currently is no inventory dispensing rule defined for this drug type - dose type (" + MainSDIForm.drugTypeCollection[iDrugTypeID].description + "-" + MainSDIForm.doseTypeCollection.GetDescriptionByID(iDoseTypeID) + ") combination." +
                            "Please enter a new dispensing rule or choose a new drug type - dose type combination", "Missing Inventory Dispensing Rule.",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false; 
                    }
                    else
                    { 
                        // Keeps the primary dose type's rule in its own field. inventoryDispense
                        // is overwritten by the secondary and third lookups below.
                        MaininventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(iDrugTypeID, iDoseTypeID, dose.doseInfo.iPhaseType, ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);

                        iSecDoseTypeID = 0;
                        iThirdDoseTypeID = 0;
                        // SingleOrDefault gives null when no dose type has this ID, and then no
                        // secondary or third type is checked. If more than one dose type matches,
                        // it throws, and the general catch wraps that exception.
                        Tortara.Framework.WebAPI.Inventory.Shared.DoseType oDoseType2 = MainSDIForm.doseTypeCollection.Where(d => d.Id == iDoseTypeID).SingleOrDefault();
                        if (oDoseType2 != null)
                        {
                            if (oDoseType2.SecondaryDoseType > 0)
                            {
                                // These IDs are assigned only when a link is greater than zero.
                                // They are cleared to zero above, so no value from an earlier
                                // call remains when the current dose type has no link.
                                iSecDoseTypeID = oDoseType2.SecondaryDoseType;
                                // Only the secondary type's own link is followed. A link from the
                                // third type is never read, so at most three dose types are
                                // checked.
                                Tortara.Framework.WebAPI.Inventory.Shared.DoseType oDoseType3 = MainSDIForm.doseTypeCollection.Where(d => d.Id == iSecDoseTypeID).SingleOrDefault();
                                if (oDoseType3 != null)
                                {
                                    if (oDoseType3.SecondaryDoseType > 0)
                                    {
                                        iThirdDoseTypeID = oDoseType3.SecondaryDoseType;
                                    }
                                }
                            }
                        }
                        
                        // After these two blocks inventoryDispense holds the rule for the last
                        // type in the chain: the third if there is one, else the secondary, else
                        // the primary.
                        if (iSecDoseTypeID > 0)
                        {
                            // Same lookup key as the primary one, with only the dose type changed
                            // to the secondary ID.
                            inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(iDrugTypeID, iSecDoseTypeID, dose.doseInfo.iPhaseType, ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
                            if (inventoryDispense == null)
                            {
                                MessageBox.Show("There currently is no inventory dispensing rule defined for this drug type - dose type (" + MainSDIForm.drugTypeCollection[iDrugTypeID].description + "-" + MainSDIForm.doseTypeCollection.GetDescriptionByID(iSecDoseTypeID) + ") combination." +
                                "Please enter a new dispensing rule or choose a new drug type - dose type combination", "Missing Inventory Dispensing Rule.",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                                return false; 
                            }
                            
                        }

                        if (iThirdDoseTypeID > 0)
                        {
                            // Same lookup key again, with the dose type changed to the third ID.
                            inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(iDrugTypeID, iThirdDoseTypeID, dose.doseInfo.iPhaseType, ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
                            if (inventoryDispense == null)
                            {
                                MessageBox.Show("There currently is no inventory dispensing rule defined for this drug type - dose type (" + MainSDIForm.drugTypeCollection[iDrugTypeID].description + "-" + MainSDIForm.doseTypeCollection.GetDescriptionByID(iThirdDoseTypeID) + ") combination." +
                                "Please enter a new dispensing rule or choose a new drug type - dose type combination", "Missing Inventory Dispensing Rule.",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                                return false; 
                            }
                        }
                    }
                }
                // Reached when every rule in the chain was found, and also when the checks were
                // skipped during loading.
                return true;
            }
            catch (TortaraException e)
            {
                // The method name is added to the existing call stack and the exception is
                // rethrown. SQL and other exceptions are wrapped in a new TortaraException with
                // an empty message.
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException sqlException)
            {
                // The SqlException is kept as the inner exception of the new TortaraException.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            finally
            {
                // Runs on every exit path, including the early returns after a missing-rule
                // message.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Swaps the dose summary tab and the exception summary tab. With bException true, the dose
        /// summary is removed, and the exception summary is added and selected only when
        /// UseExceptionDosingFunctionality is on. Otherwise the exception summary is removed and
        /// the dose summary is added back unless UsePrescriptionBasedDosing is on. A tab added here
        /// goes to the end of the tab strip.
        /// </summary>
        private void ShowHideTabs(bool bException)
        {
            string METHOD_NAME = "ShowHideTabs()";
            try
            {
                if (bException)
                {
                    // The Contains checks stop a tab from being added twice or removed when it is
                    // not present, so repeated calls give the same result.
                    if (TCInfo.TabPages.Contains(tabDoseSummary))
                        TCInfo.TabPages.Remove(tabDoseSummary);

                    // The same preference that makes CheckForDosingExceptionPreference remove this
                    // tab also stops it from being added back here.
                    if ((!TCInfo.TabPages.Contains(tabExceptionSummary)) && (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseExceptionDosingFunctionality")))
                    {
                        TCInfo.TabPages.Add(tabExceptionSummary);
                        TCInfo.SelectedTab = tabExceptionSummary;
                    }
                }
                else
                {
                    if (TCInfo.TabPages.Contains(tabExceptionSummary))
                        TCInfo.TabPages.Remove(tabExceptionSummary);

                    // Under prescription-based dosing CheckForRxDosing removes the dose summary
                    // tab, and this test keeps it from coming back.
                    if ((!TCInfo.TabPages.Contains(tabDoseSummary)) && (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePrescriptionBasedDosing")))
                    {
                        TCInfo.TabPages.Add(tabDoseSummary);
                    }
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Sets up the form from the current preferences and permissions. It covers how many
        /// split-dose rows are shown, the take-out limit, the administered-by picker, payments,
        /// field locks, the biometric settings, the default button and the default tab. It then
        /// calls the prescription-dosing, dosing-exception and security steps.
        /// </summary>
        private void PreferenceSetting()
        {
            const string METHOD_NAME = "PreferenceSetting()";
            
            try
            {
                // When split dosing is off the maximum stays at 1, so only the first dose row
                // stays visible whatever MaxSplitDoses holds.
                int iMaxSplitDoses = 1;
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("AllowSplitDosing"))
                    iMaxSplitDoses = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("MaxSplitDoses");

                // Each case hides the rows after the maximum. For example, MaxSplitDoses 2 hides
                // rows 3 and 4, and 3 hides only row 4. Any value that matches no case, such as 4
                // or 0, leaves every row as it was.
                switch (iMaxSplitDoses)
                {
                    case 1:
                        lblDose2Display.Visible = false;
                        lblDose2.Visible = false;
                        txtDose2.Visible = false;
                        nLabel38.Visible = false;

                        lblDose3Display.Visible = false;
                        lblDose3.Visible = false;
                        txtDose3.Visible = false;
                        nLabel40.Visible = false;

                        lblDose4Display.Visible = false;
                        lblDose4.Visible = false;
                        txtDose4.Visible = false;
                        nLabel41.Visible = false;

                        break;
                    case 2:
                        lblDose3Display.Visible = false;
                        lblDose3.Visible = false;
                        txtDose3.Visible = false;
                        nLabel40.Visible = false;

                        lblDose4Display.Visible = false;
                        lblDose4.Visible = false;
                        txtDose4.Visible = false;
                        nLabel41.Visible = false;

                        break;
                    case 3:
                        lblDose4Display.Visible = false;
                        lblDose4.Visible = false;
                        txtDose4.Visible = false;
                        nLabel41.Visible = false;
                        break;
                }

                // If the new Maximum is lower than the control's current Value, NumericUpDown
                // lowers Value to the new Maximum.
                nudTODays.Maximum = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("MaximumTakeoutsAllowed");

                // The administered-by label and combo box are shown only on a dual dosing station
                // and are hidden otherwise.
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("DualDosingStation"))
                {
                    lblAdministeredBy.Visible = true;
                    cboAdministeredBy.Visible = true;
                }
                else
                {
                    lblAdministeredBy.Visible = false;
                    cboAdministeredBy.Visible = false;
                }

                // These values are kept in fields for the payment logic elsewhere in the form.
                dblMaxBalance = ((App)MainSDIForm.appObject).Preferences.GetDoublePreference("MaximumBalance");
                bAcceptPayments = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ReceiveDosingPayments");

                // The preference is read a second time here, and the payments group is disabled
                // whenever payments are not accepted.
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ReceiveDosingPayments"))
                    grpPayments.Enabled = false;

                // All four dose boxes are locked, including rows already hidden by the split-dose
                // setting above.
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("LockDPDoseChanges"))
                {
                    txtDose1.Enabled = false;
                    txtDose2.Enabled = false;
                    txtDose3.Enabled = false;
                    txtDose4.Enabled = false;
                }

                // Take-out days are disabled only when both increases and decreases are locked.
                // Either lock on its own leaves the control enabled.
                if ((((App)MainSDIForm.appObject).Preferences.GetBoolPreference("LockDPTakeoutIncreases")) && (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("LockDPTakeoutDecreases")))
                    nudTODays.Enabled = false;

                // Both dose buttons follow the save permission. SecuritySetting later checks the
                // same permission and disables them again, together with other buttons.
                btnDose.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(Tortara.Framework.Common.Forms.SecurityModules.PHARMACY_MODULE, base.SecurityObjectID);
                btnDosePrint.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(Tortara.Framework.Common.Forms.SecurityModules.PHARMACY_MODULE, base.SecurityObjectID);

                useBiometricOnDosing = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseBioMetricIDonDosing");
                // The stored preference is converted to an integer and cast to the enum. Text that
                // is not a number throws FormatException, which the general catch wraps, and the
                // cast does not check that the number is a defined member.
                typeOfBiometricToUse = (BiometricTypes)Convert.ToInt32(((App)MainSDIForm.appObject).Preferences.GetPreference("TypeofBiometricBeingUsedonDosing"));

                // Sets the main form's AcceptButton, so pressing Enter triggers either
                // dose-and-print or dose alone.
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("DosePatientDefaultButton"))
                    MainSDIForm.AcceptButton = btnDosePrint;
                else
                    MainSDIForm.AcceptButton = btnDose;

                // A stored value that matches none of these four tabs leaves the current selection
                // unchanged. The selection is made before the tab removals below and in the called
                // methods, so a default tab that is removed afterwards does not stay selected.
                switch ((DosingScreenTabs)(((App)MainSDIForm.appObject).Preferences.GetIntPreference("DefaultTabOnDosing")))
                {
                    case DosingScreenTabs.tabCollectingParty:
                        TCInfo.SelectedTab = tabCollectingParty;
                        break;
                    case DosingScreenTabs.tabDoseSummary:
                        TCInfo.SelectedTab = tabDoseSummary;
                        break;
                    case DosingScreenTabs.tabInformation:
                        TCInfo.SelectedTab = tabInformation;
                        break;
                    case DosingScreenTabs.tabPhoto:
                        TCInfo.SelectedTab = tabPhoto;
                        break;
                }
                
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicTracksDoseCollectedBy"))
                {
                    // The collecting party tab stays only when the clinic tracks who collected the
                    // dose.
                    TCInfo.TabPages.Remove(tabCollectingParty);
                }

                // The drug type and dose type locks are independent, and each disables only its
                // own combo box.
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("LockDPDrugType"))
                {
                    cboDrugType.Enabled = false;
                }
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("LockDPDoseType"))
                {
                    cboDoseType.Enabled = false;
                }

                // Order matters: the prescription layout and the exception tab are set first, and
                // SecuritySetting runs last. It can only disable controls, never re-enable them.
                CheckForRxDosing();
                CheckForDosingExceptionPreference();
                SecuritySetting();
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Shows the dose-from-pump checkbox only when the pump integration is configured and the
        /// current drug and dose match it. The skip-pumping checkbox also needs ZingMode to equal
        /// "Batch Takeouts" exactly, with the same case. Because of short-circuit evaluation,
        /// CurrentDrugAndDoseMatchZing is not called when the pump is not configured.
        /// </summary>
        private void SetDoseFromPumpVisibility()
        {
            if (Solsalio.Common.Forms.AppSettings.ZingIsConfigured && CurrentDrugAndDoseMatchZing())
            {
                chkDoseFromPump.Visible = true;
                // string == compares ordinally, so any difference in case or spacing keeps the
                // checkbox hidden.
                chkSkipZingPumping.Visible = AppSettings.ZingMode == "Batch Takeouts";
            }
            else
            {
                chkDoseFromPump.Visible = false;
                chkSkipZingPumping.Visible = false;
            }
        }

        /// <summary>
        /// Hides the exception summary text and removes the exception summary tab when exception
        /// dosing is turned off. ShowHideTabs checks the same preference, so it does not add the
        /// tab back later.
        /// </summary>
        private void CheckForDosingExceptionPreference()
        {
            const string METHOD_NAME = "CheckForDosingExceptionPreference";
            
            try
            {
                nblbExceptionSummaryText.Visible = false;
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseExceptionDosingFunctionality"))
                    TCInfo.TabPages.Remove(tabExceptionSummary);
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        private void CheckForRxDosing()
        {
            // This name has no parentheses, unlike the names in most of the other methods here,
            // and it is recorded as written.
            const string METHOD_NAME = "CheckForRxDosing";
            
            try
            {
                // With prescription-based dosing the form gets a compact layout: the last visit
                // group is hidden and the current dosing info group takes its place.
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePrescriptionBasedDosing"))
                {
                    grpLastVisit.Visible = false;
                    ngrpCurrentDoseingInfo.Top = grpLastVisit.Top;
                    ngrpCurrentDoseingInfo.Left = grpLastVisit.Left;

                    // Bottom edge of the moved group, used to stack the comments group just under
                    // it. For example, top 100 and height 200 put the comments group at top 303.
                    int iDoseInfoBottom = ngrpCurrentDoseingInfo.Size.Height + ngrpCurrentDoseingInfo.Top;
                    grpDoseComments.Left = ngrpCurrentDoseingInfo.Left;
                    grpDoseComments.Top = iDoseInfoBottom + 3;

                    // The photo and dose summary tabs are removed. ShowHideTabs tests the same
                    // preference, so it does not add the dose summary back.
                    TCInfo.TabPages.Remove(tabPhoto);
                    TCInfo.TabPages.Remove(tabDoseSummary);
                    ngrpboxCounselor.Visible = false;
                    
                    // In this mode the third and fourth dose rows are relabelled as additional
                    // doses. Whether they are visible still depends on the split-dose setting.
                    lblDose3Display.Text = "Add. Dose #1";
                    lblDose4Display.Text = "Add. Dose #2";                  
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Disables toolbar buttons, dose buttons and the doses-covered box according to the user's
        /// pharmacy permissions. Each test only disables a control, so running it after
        /// PreferenceSetting's own enabling leaves permissions in control.
        /// </summary>
        private void SecuritySetting()
        {
            const string METHOD_NAME = "SecuritySetting()";
            
            try
            {
                // The fixed second argument here, and in the checks below, is passed to the
                // permission lookup as given in place of the form's SecurityObjectID.
                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(Tortara.Framework.Common.Forms.SecurityModules.PHARMACY_MODULE, 16))
                    TSbtnAdditionalCharges.Enabled = false;

                // Without print permission on this form's security object, both label-printing
                // buttons are disabled.
                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasPrintPermission(Tortara.Framework.Common.Forms.SecurityModules.PHARMACY_MODULE, base.SecurityObjectID))
                {
                    TSbtnPrintLabels.Enabled = false;
                    TSbtnDSLabel.Enabled = false;
                }
                
                // The same access check controls both queue buttons.
                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(Tortara.Framework.Common.Forms.SecurityModules.PHARMACY_MODULE, 97))
                {
                    TSbtnNextinQueue.Enabled = false;
                    TSbtnReturntoQueue.Enabled = false;
                }

                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(Tortara.Framework.Common.Forms.SecurityModules.PHARMACY_MODULE, 73))
                    TSbtnAddEvent.Enabled = false;

                // Without save permission, undo and exceptions are disabled along with the two
                // dose buttons.
                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(Tortara.Framework.Common.Forms.SecurityModules.PHARMACY_MODULE, base.SecurityObjectID))
                {
                    btnDose.Enabled = false;
                    btnDosePrint.Enabled = false;
                    TSbtnUndoDose.Enabled = false;
                    TSbtnExceptions.Enabled = false;
                }

                // This check passes a module argument of 7 and object 36 rather than the pharmacy
                // module constant.
                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(7, 36))
                    txtDosesCovered.Enabled = false;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// The checks made before a dose is given: a patient back before the take-home supply runs
        /// out is not dosed unless the return-early check is bypassed (dosing exceptions and
        /// remaining-mgs dosing pass it), a dispensing rule must exist for the selected drug and
        /// dose type, and each dose amount must be valid. Returns false once the user was told.
        /// </summary>
        private bool CheckBeforeDosing(bool bIgnoreReturnEarly, bool bApplyCharges)
        {
            const string METHOD_NAME = "CheckBeforeDosing()";

            try
            {
                // Because of short-circuit evaluation, IsPatientEarly is not called when the
                // return-early check is bypassed.
                if (!bIgnoreReturnEarly && IsPatientEarly())
                {
                    MessageBox.Show("This patient has returned early. Use a dosing exception to dose this patient.", "Patient Returned Early", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                // Convert.ToInt16 turns a null SelectedValue into 0, and a value above Int16's
                // range throws OverflowException, which the general catch wraps.
                if (!CheckInventoryLevels(Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue)))
                    return false;

                // Dose amounts are checked only after every dispensing rule in the dose type chain
                // has been found.
                return ValidateDoseAmounts();
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (Exception e)
            {
                // There is no separate SqlException catch, so a SqlException is wrapped here the
                // same way as any other exception.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Checks each non-empty dose box against the selected dose type, drug type and location
        /// through CalculateSplitInventory. It shows a message naming the first invalid dose and
        /// returns false. The first dose is always checked. Doses two to four are checked only for
        /// a split dose, and empty boxes are skipped.
        /// </summary>
        private bool ValidateDoseAmounts()
        {
            const string METHOD_NAME = "ValidateDoseAmounts()";

            try
            {
                if (txtDose1.Text.Length > 0)
                {
                    // The result is stored in the splitInventory field, so after a successful run
                    // the field holds the result for the last dose box checked.
                    splitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDose1.Text),
                                                                                            (int)Convert.ToInt16(cboDoseType.SelectedValue),
                                                                                            (int)Convert.ToInt16(cboDrugType.SelectedValue),
                                                                                            ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID
                                                                                            );


                    if (!splitInventory.isValid)
                    {
                        MessageBox.Show("The dose amount you have entered for the Primary Dose Amount (" + txtDose1.Text + ") is not valid for the current Dose Type/Drug Type combination. Please enter a new Dose Amount and try to save again.",
                                                   "Invalid Dose Amount",
                                                   MessageBoxButtons.OK,
                                                   MessageBoxIcon.Error);
                        return false;
                    }
                }
                    

                // bSplitDose comes from the loaded dose data, not from the split-dosing
                // preference. When it is false, text in boxes two to four is not checked.
                if (dose.doseInfo.bSplitDose)
                {
                    if (txtDose2.Text.Length > 0)
                    {
                        splitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDose2.Text),
                                                                      (int)Convert.ToInt16(cboDoseType.SelectedValue),
                                                                      (int)Convert.ToInt16(cboDrugType.SelectedValue),
                                                                      ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID
                                                                      );

                        if (!splitInventory.isValid)
                        {
                            MessageBox.Show("The dose amount you have entered for the Secondary Dose Amount (" + txtDose2.Text + ") is not valid for the current Dose Type/Drug Type combination. Please enter a new Dose Amount and try to save again.",
                                                       "Invalid Dose Amount",
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    
                    if (txtDose3.Text.Length > 0)
                    {
                        splitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDose3.Text),
                                                                      (int)Convert.ToInt16(cboDoseType.SelectedValue),
                                                                      (int)Convert.ToInt16(cboDrugType.SelectedValue),
                                                                      ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID
                                                                      );

                        if (!splitInventory.isValid)
                        {
                            MessageBox.Show("The dose amount you have entered for the Third Dose Amount (" + txtDose3.Text + ") is not valid for the current Dose Type/Drug Type combination. Please enter a new Dose Amount and try to save again.",
                                                       "Invalid Dose Amount",
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Error);
                            return false;
                        }
                    }

                    if (txtDose4.Text.Length > 0)
                    {
                        splitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDose4.Text),
                                                                                                (int)Convert.ToInt16(cboDoseType.SelectedValue),
                                                                                                (int)Convert.ToInt16(cboDrugType.SelectedValue),
                                                                                                ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID
                                                                                                );

                        if (!splitInventory.isValid)
                        {
                            MessageBox.Show("The dose amount you have entered for the Fourth Dose Amount (" + txtDose4.Text + ") is not valid for the current Dose Type/Drug Type combination. Please enter a new Dose Amount and try to save again.",
                                                       "Invalid Dose Amount",
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    
                } //check to see if we have a valid dose type/drug type combination for each of these dose amounts - split doses

                return true; //If we made it this far..then the dose amount/dose types are valid
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        private void BindControls()
        {
            const string METHOD_NAME = "BindControls()";
            try
            {
                // Only clears isLoading; nothing is bound in this method.
                isLoading = false;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }

        }

        /// <summary>
        /// Replaces the dose field with the dose returned for the current patient and date, using
        /// the MaximumTakeoutsAllowed preference as the third argument, and returns it.
        /// </summary>
        private Dose RetrieveDoseData()
        {
            const string METHOD_NAME = "RetrieveDoseData()";

            try
            {
                // Because dose is set to null before the call, a failed call leaves dose null and
                // does not keep the previous data.
                if (dose != null)
                {
                    dose = null;
                }

                // The service call runs on a thread-pool task and .Result blocks the calling
                // thread until it ends. A failure arrives as an AggregateException, which the
                // general catch wraps.
                dose = System.Threading.Tasks.Task.Run(() =>  Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Dosing.DoseServiceWrapper.GetDose(MainSDIForm.CurrentPatientID , MainSDIForm.CurrentDate , ((App)MainSDIForm.appObject).Preferences.GetIntPreference("MaximumTakeoutsAllowed") )).Result;
                return dose; 
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Asks the service whether dose information exists for the current patient, blocking in
        /// the same way as RetrieveDoseData.
        /// </summary>
        private bool DoseInfoExists()
        {
            const string METHOD_NAME = "DoseInfoExists()";

            try
            {
                // A failed call arrives as an AggregateException and is wrapped by the general
                // catch, not by the SqlException catch.
                return  System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.DoseInfoServiceWrapper.ExistsDoseInformation(MainSDIForm.CurrentPatientID)).Result;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }       
        }

        /// <summary>
        /// Adds up the four dose boxes into a daily total, skipping any box that is empty or holds
        /// only ".". All four boxes count, whether they are visible or the dose is split. For
        /// example, "40", "", "." and "12.5" give 52.5.
        /// </summary>
        private double CalculateDailyDosage()
        {
            const string METHOD_NAME = "CalculateDailyDosage()";

            try
            {
                double dblDailyDosage = 0;

                // The "." test lets a box where the user has typed only a decimal point count as
                // zero. Other non-numeric text throws FormatException, which the general catch
                // wraps.
                if ((txtDose1.Text.Length > 0) && (txtDose1.Text != "."))
                {
                    dblDailyDosage += Convert.ToDouble(txtDose1.Text);
                }

                if ((txtDose2.Text.Length > 0) && (txtDose2.Text != "."))
                {
                    dblDailyDosage += Convert.ToDouble(txtDose2.Text);
                }

                if ((txtDose3.Text.Length > 0) && (txtDose3.Text != "."))
                {
                    dblDailyDosage += Convert.ToDouble(txtDose3.Text);
                }

                if ((txtDose4.Text.Length > 0) && (txtDose4.Text != "."))
                {
                    dblDailyDosage += Convert.ToDouble(txtDose4.Text);
                }

                return dblDailyDosage;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }
    }
}

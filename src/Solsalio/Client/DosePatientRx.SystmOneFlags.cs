/*
 * Decides whether dose entry for the current patient must be blocked because of prescription
 * status, either from a SystmOne sync result or from the patient's own pharmacy prescriptions when
 * the "UseCheckedPrescriptionDosing" preference is on. Both routes end in a matching sequence on
 * the shared dose object: create its flag collections if null, add temporary flags, clear and lock
 * the form controls, display the flags and, for some results, open the Prescriptions panel. Every
 * method pushes its name onto a TortaraException's call stack and wraps any other exception in a
 * new TortaraException.
 */
using Solsalio.Integration.SystmOne;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions.UK;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Threading.Tasks;

namespace Solsalio.Client
{
    public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Control Methods

        /// <summary>
        /// Adds a blocking flag when at least one current prescription is not checked, but only
        /// when checked-prescription dosing is switched on.
        /// </summary>
        private void CheckFlagsForNonSystmOneCheckedRxMode()
        {
            const string FNAME = "CheckFlagsForNonSystmOneCheckedRxMode";

            try
            {
                // The preference must both exist and be true, so a missing preference leaves
                // dosing unblocked.
                if (((App)MainSDIForm.appObject).Preferences.HasPreference("UseCheckedPrescriptionDosing") &&
                        ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseCheckedPrescriptionDosing"))
                {
                    // Runs the service call on a thread-pool task and waits for its result, then
                    // keeps prescriptions whose end date is today or later and that are not
                    // suspended. For example, one ending today is kept and one that ended
                    // yesterday is dropped.
                    var prescriptionsForPatient = Task.Run(() => { return
                    PharmacyPrescriptionCollectionServiceWrapper
                        .GetPharmacyPrescriptionCollection(PatientID, 100, (DateTime)SqlDateTime.MinValue, true);
                    }).Result.Where(rx => rx.End_date.Date >= DateTime.Now.Date && !rx.IsSuspended).ToList();
                    bool isChecked = false;
                    // The loop stops at the first prescription whose Checked is false; despite its
                    // name, isChecked ends up true only when such an unchecked prescription
                    // exists.
                    foreach (var rxLocal in prescriptionsForPatient)
                    {
                        if (!rxLocal.Checked)
                        {
                            isChecked = true;
                            break;
                        }
                    }
                    // Passing enuHasUncheckedScripts makes the called method also open the
                    // Prescriptions panel, because the preference is already known to be true
                    // here.
                    if (isChecked)
                    {
                        ShowFlagsAndLockForCheckedRxMode(Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuHasUncheckedScripts);
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, FNAME);
                throw ne;
            }
            catch (SqlException asqe)
            {
                throw new TortaraException("", CLASS_NAME, FNAME, asqe);
            }
            catch (Exception ae)
            {
                throw new TortaraException("", CLASS_NAME, FNAME, ae);
            }
        }
        /// <summary>
        /// Shows SystmOne flags for the sync result and returns false only for HasAllergy, so every
        /// other result lets the caller continue.
        /// </summary>
        private Boolean CheckFLagsForSystmOne(Integration.SystmOne.Classes.Enumerators.RXSyncResult s1Result)
        {
            const string FNAME = "CheckFLagsForSystmOne";

            try
            {
                ShowFlagsAndLockForSystmOne(s1Result);
                if (s1Result == Integration.SystmOne.Classes.Enumerators.RXSyncResult.HasAllergy)
                    return false;
                else
                    return true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, FNAME);
                throw ne;
            }
            catch (SqlException asqe)
            {
                throw new TortaraException("", CLASS_NAME, FNAME, asqe);
            }
            catch (Exception ae)
            {
                throw new TortaraException("", CLASS_NAME, FNAME, ae);
            }
        }
        /// <summary>
        /// Copies the SystmOne notification flags onto the dose as temporary flags and locks the
        /// form.
        /// </summary>
        private void ShowFlagsAndLockForSystmOne(Integration.SystmOne.Classes.Enumerators.RXSyncResult syncResult)
        {
            const string FNAME = "ShowFlagsAndLockForSystmOne";
            try
            {
                // Nothing happens unless orders are being checked in this refresh and a SystmOne
                // sync manager exists.
                if (checkOrdersInRefresh && _systmOneSyncMgmt != null)
                {
                    // Creating the collections here keeps the AddTemporaryFlag call and the flag
                    // display from meeting a null collection.
                    if (dose.flagCollection == null)
                    {
                        dose.flagCollection = new Tortara.Framework.WebAPI.Shared.FlagCollection();
                    }
                    if (dose.schedEventItemInfoCollectionFlagCollection == null)
                    {
                        dose.schedEventItemInfoCollectionFlagCollection = new Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfoCollection();
                    }

                    foreach (var flg in _systmOneSyncMgmt.NotificationFlags)
                    {
                        dose.flagCollection.AddTemporaryFlag(flg);
                    }
                    // Controls are cleared before they are locked, so no partly entered dose stays
                    // on the locked form.
                    ClearControls();
                    LockControls();
                    ShowFlags();
                    // With C# precedence this reads as (preference true and unchecked scripts) or
                    // no-longer-active prescription, so a no-longer-active result opens the panel
                    // even when the preference is off.
                    if ((((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseCheckedPrescriptionDosing") &&
                    syncResult == Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuHasUncheckedScripts ||
                    syncResult == Integration.SystmOne.Classes.Enumerators.RXSyncResult.HasNolongerActiveRx))
                    {
                        MainSDIForm.ShowDialogDoc("Solsalio.Client.Pharmacy_Prescription_Panel", "Prescriptions", 18, false, 0, 0, new object[] { MainSDIForm.CurrentPatientID, true });
                        // Emptying the notification list after the panel opens means a later call
                        // adds none of these flags again; on the other results the list is kept.
                        _systmOneSyncMgmt.NotificationFlags.Clear();
                    }

                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, FNAME);
                throw ne;
            }
            catch (SqlException asqe)
            {
                throw new TortaraException("", CLASS_NAME, FNAME, asqe);
            }
            catch (Exception ae)
            {
                throw new TortaraException("", CLASS_NAME, FNAME, ae);
            }
        }
        /// <summary>
        /// Checked-mode counterpart of the SystmOne version; it needs no sync manager and adds one
        /// system-built flag instead of copied notifications.
        /// </summary>
        private void ShowFlagsAndLockForCheckedRxMode(Integration.SystmOne.Classes.Enumerators.RXSyncResult syncResult)
        {
            const string FNAME = "ShowFlagsAndLockForCheckedRxMode";
            try
            {
                // Unlike the SystmOne version, only checkOrdersInRefresh is tested here.
                if (checkOrdersInRefresh)
                {
                    if (dose.flagCollection == null)
                    {
                        dose.flagCollection = new Tortara.Framework.WebAPI.Shared.FlagCollection();
                    }
                    if (dose.schedEventItemInfoCollectionFlagCollection == null)
                    {
                        dose.schedEventItemInfoCollectionFlagCollection = new Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfoCollection();
                    }

                    // Each call adds a new "Stop Dose" system flag dated now for the current
                    // patient, carrying the sign-off message shown to the user.
                    dose.flagCollection.AddTemporaryFlag(new Tortara.Framework.WebAPI.Shared.Flag()
                    {
                        FlagTypeDescription = "SYSTEM FLAG",
                        ModifiedByDisplayId = "SYSTEM FLAG",
                        ModifiedByFullName = "SYSTEM FLAG",
                        CreatedDate = DateTime.Now,
                        Deleted = false,
                        DueDate = DateTime.Now,
                        FlagStartDate = DateTime.Now,
                        PatientId = PatientID,
                        SeverityType = 1,
                        SeverityDescription = "Stop Dose",
                        Interval = 1,
                        System = true,
                        Notes = "Attention:: The selected patient has unchecked prescriptions. Please sign off to allow dispensing."
                    });

                    ClearControls();
                    LockControls();
                    ShowFlags();
                    // Same precedence as in the SystmOne version, but nothing is cleared
                    // afterwards because this method keeps no notification list.
                    if ((((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseCheckedPrescriptionDosing") &&
                    syncResult == Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuHasUncheckedScripts ||
                    syncResult == Integration.SystmOne.Classes.Enumerators.RXSyncResult.HasNolongerActiveRx))
                    {
                        MainSDIForm.ShowDialogDoc("Solsalio.Client.Pharmacy_Prescription_Panel", "Prescriptions", 18, false, 0, 0, new object[] { MainSDIForm.CurrentPatientID, true });
                    }

                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, FNAME);
                throw ne;
            }
            catch (SqlException asqe)
            {
                throw new TortaraException("", CLASS_NAME, FNAME, asqe);
            }
            catch (Exception ae)
            {
                throw new TortaraException("", CLASS_NAME, FNAME, ae);
            }
        }
        #endregion

    }
}

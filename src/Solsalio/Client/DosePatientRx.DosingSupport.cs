using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Opio.Shared;

using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Client.Pump;

using System.Runtime;
using Solsalio.Integration;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using SingleDose = Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose;
using SingleDoseCollection = Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseCollection;
using Tortara.Framework.WebAPI.Billing.Shared;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
    public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
    {

        /// <summary>
        /// Cancelling a batch takeout on the pump undoes only the Zing dose transaction, because
        /// those doses are recorded in their own transaction.
        /// </summary>
        private void PumpDispense_BatchTakeoutCanceled(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CancelOpioDosing();
        }

        private void CancelOpioDosing()
        {
            string METHOD_NAME = "CancelOpioDosing";

            try
            {
                // If there is a zing transaction header Id, then cancel the dose.
                if (transactionHeaderId != Guid.Empty)
                {
                    CancelDoseRequestDTO requestBody = new CancelDoseRequestDTO() { TransactionHdrId = transactionHeaderId, ZingId = AppSettings.ZingDeviceID };
                    // This blocks the UI thread until the service call finishes. The response is
                    // not inspected; only exceptions reach the handlers below and are shown to the
                    // user rather than rethrown.
                    var response = Task.Run(() => OpioPumpServiceWrapper.CancelDose(requestBody)).Result;
                }
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /*
        * We need to not dose the Zing Takeouts in this transaction but rather we will dose them in their own transaction.
        * Two collections with doses in the SingleDoseCollection will be maintained with one being Zing Takeouts and the other being other Doses
        * that will be dosed in this transaction.
        */
        private void RemoveZingDosesFromSingleDoseCollection()
        {
            if (ZingBatchTakeoutsDosing)
            {
                // Clone first, then keep only the Zing takeouts in the copy. The original
                // collection still holds every dose at this point, so reversing the order would
                // leave the Zing list empty.
                zingBatchTakeoutsSingleDoseCollection = singleDoseCollection.Clone() as SingleDoseCollection;
                zingBatchTakeoutsSingleDoseCollection.RemoveAll(sd => isZingSingleDoseTakeout(sd) == false);
                // After this, singleDoseCollection holds only the non-Zing doses that go into this
                // transaction. Each dose sits in exactly one of the two lists until
                // AddBackZingDosesToSingleDoseCollection merges them again.
                singleDoseCollection.RemoveAll(isZingSingleDoseTakeout);
            }
        }

        /// <summary>
        /// This reverses RemoveZingDosesFromSingleDoseCollection. It does nothing unless Zing batch
        /// takeout dosing is on, which matches the guard on the removal side.
        /// </summary>
        private void AddBackZingDosesToSingleDoseCollection()
        {
            if (ZingBatchTakeoutsDosing)
            {
                foreach (SingleDose sd in zingBatchTakeoutsSingleDoseCollection)
                {
                    // The Contains check keeps a dose that is already in the collection from being
                    // added twice if this runs more than once.
                    if (!singleDoseCollection.Contains(sd))
                    {
                        // Each Zing dose is put back just after the last non-Zing dose
                        // dated before it. For example, with non-Zing doses on days 1, 3 and 5 and
                        // a Zing dose on day 4, the index found is the one after day 3. No earlier
                        // non-Zing dose gives 0.
                        int index = singleDoseCollection.FindLastIndex(s => s.DoseDate < sd.DoseDate && !isZingSingleDoseTakeout(s)) + 1;
                        singleDoseCollection.AddAtIndex(index, sd);
                    }
                }
                // The Zing list is cleared so a later call with no new split has nothing to add
                // back.
                zingBatchTakeoutsSingleDoseCollection.Clear();
            }
        }

        /// <summary>
        /// Pumping is needed only when the UsePump preference and the UsePump1 setting are both on
        /// and the collection has a bulk dose. Even then, the first non-skipped dose whose drug and
        /// dose type map to a named pump decides it.
        /// </summary>
        private bool DoseRequiresPumping()
        {
            string METHOD_NAME = "DoseRequiresPumping";

            try
            {
                bool needsPumping = false;
                if (((App)(MainSDIForm.appObject)).Preferences.GetBoolPreference("UsePump"))
                {
                    if (Convert.ToBoolean(AppSettings.UsePump1))
                    {
                        if (singleDoseCollection.HasBulkDose(singleDoseCollection))
                        {
                            WriteDebug("In DosePatientClick() Before foreach (SingleDose singleDose in singleDoseCollection)", true);

                            foreach (SingleDose singleDose in singleDoseCollection)
                            {
                                if (!singleDose.SkipDose)
                                {
                                    // pumpInfo is a shared field that is overwritten here for each
                                    // dose, so after the loop it holds the last dose that was
                                    // looked up.
                                    pumpInfo.RetrieveById(singleDose.DrugTypeId, singleDose.PrimaryDoseTypeId, ((App)(MainSDIForm.appObject)).Preferences);
                                    // An empty PumpName means that drug and dose type combination
                                    // has no pump assigned.
                                    if (pumpInfo.PumpName.Length > 0)
                                    {
                                        needsPumping = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }


                return needsPumping;
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Zero-amount doses are only flagged as skipped, never removed. They stay in the
        /// collection, and the pump check and other callers honour SkipDose.
        /// </summary>
        void UpdateSingleDoseCollectionSkip0MgDoses()
        {
            string METHOD_NAME = "UpdateSingleDoseCollectionSkip0MgDoses";

            try
            {
                // Update SingleDoseCollection - Skip 0mg Doses              
                foreach (SingleDose singleDose in singleDoseCollection)
                {
                    if (singleDose.DoseAmount == 0)
                    {
                        singleDose.SkipDose = true;
                    }
                }
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        private void EnterQuickNote()
        {
            string METHOD_NAME = "EnterQuickNote";

            try
            {
                QuickNote frm = new QuickNote(base.PatientID, base.MainSDIForm.Server, base.MainSDIForm);
                frm.ShowDialog();
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        private void WriteDebug(string DebugText, bool appendMemUsage = false)
        {
            string METHOD_NAME = "WriteDebug";

            try
            {
                if (AppSettings.WriteDebugValues)
                {
                    this.debugWriter.WriteLogEntry("DOSEPATIENT-- " + DebugText, appendMemUsage, "Solsalio.Client");
                }
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        private bool checkforSigPadOnPumpDispense()
        {
            string METHOD_NAME = "checkforSigPadOnPumpDispense";

            try
            {
                bool bState = false;
                // The signature pad on the pump screen needs both the preference and the pump
                // setting to be on.
                if (((App)(MainSDIForm.appObject)).Preferences.GetBoolPreference("UseSignaturePadOnPumpScreen") && Convert.ToBoolean(AppSettings.UsePump1))
                {
                    bState = true;
                }
                return bState;
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }


        /// <summary>
        /// This gathers the values from the form and passes them to DosePatientSP.
        /// iexception_type_id 4 also carries the return days from dosingException, which must be
        /// set for that type.
        /// </summary>
        void DoseThisPatient(bool bApplyCharges, int iexception_type_id)
        {
            string METHOD_NAME = "DoseThisPatient()";

            try
            {
                WriteDebug("In DoseThisPatient", true);

                int iPatientID = 0;
                int iDrugTypeID = 0;
                int iDoseTypeID = 0;
                string sCurrentPhaseLevel = "";
                double dDailyDose = 0;
                int iDoseDays = 0;
                int iTakeOutDays = 0;
                int iReturnDays = 0;
                int iEmptyBottles = 0;

                iPatientID = dose.doseInfo.iPatientID;
                iDrugTypeID = Convert.ToInt16(cboDrugType.SelectedValue);
                // The result is discarded. Its only effect is to throw early if the dose type
                // value cannot be converted.
                Convert.ToInt16(cboDoseType.SelectedValue);
                iDoseTypeID = Convert.ToInt16(cboDoseType.SelectedValue);
                sCurrentPhaseLevel = lblCurrentPhaseLevel.Text;

                // An empty label means the daily dose was never calculated, so it is calculated
                // here. If it is still empty, dosing stops with a message and nothing is recorded.
                if (lblDailyDose.Text.Length == 0)
                {
                    lblDailyDose.Text = CalculateDailyDosage().ToString();
                    if (lblDailyDose.Text.Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("There has been an error with this dosing transaction. Please close the Dose Patient screen and re-open it and attempt to re-dose the patient.", "Error Dosing Patient", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // If parsing fails, dDailyDose stays at 0.
                    double.TryParse(lblDailyDose.Text, out dDailyDose);
                }
                else
                {
                    dDailyDose = Convert.ToDouble(lblDailyDose.Text);
                }

                iDoseDays = Convert.ToInt16(nudTODays.Value);
                // lblSpecialTO must hold an integer that fits in Int16. Otherwise the conversion
                // throws and is wrapped as a TortaraException.
                iTakeOutDays = Convert.ToInt16(lblSpecialTO.Text);
                if (txtEmptyBottles.Text.Length > 0)
                {
                    iEmptyBottles = Convert.ToInt16(txtEmptyBottles.Text);
                }
                else
                {
                    iEmptyBottles = 0;
                }

                // A comment already stored in sDoseComment takes precedence over the combo text.
                if (sDoseComment.Length == 0)
                {
                    sDoseComment = cboDoseComment.Text;
                }

                if (iexception_type_id == 4)
                {
                    iReturnDays = dosingException.DoseReturns;
                }

                // The dose days passed are the takeout days plus one. For example, 2 takeout days
                // gives 3, which counts today's dose.
                DosePatientSP(iPatientID, iDoseDays + 1, dDailyDose, iDrugTypeID, iDoseTypeID, sCurrentPhaseLevel,
                    iTakeOutDays, iReturnDays, iEmptyBottles, sDoseComment, bApplyCharges, iexception_type_id);
                
                WriteDebug("Leaving DoseThisPatient", true);
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }
    }

}

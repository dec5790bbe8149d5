/*
 * Holds the form's click and change handlers: they open the other-medication dialog, generate the
 * next Rx number, open the clinic-doctors dialog and then refresh the doctor data, and keep the Rx
 * end date in step with the start date. Every handler uses the same three catch blocks. Each
 * failure is turned into a TortaraException tagged with the class and handler name and is shown to
 * the user, so none of these exceptions escapes the event handler.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Solsalio.Common;

using Solsalio.Client;
namespace Solsalio.Client
{
    /// <summary>
    /// Provides Event handlers for the DosingInformation Form.
    /// </summary>
    public partial class DosingInformation
    {
        private void btnAddMeds_Click(object sender, EventArgs e)
        {
            String DOMAIN = "btnAddMeds_Click()";
            try
            {
                // Goes through the SDI parent's document launcher, passing a title, a menu row and
                // the parent's remaining arguments.
                base.SdiParent.ShowDialogDoc("Solsalio.Client.OtherMedsInformation", "Other Medication Information", 1036 /* the Other Medication Information menu row */, false, 0, 0, null);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, DOMAIN);
                Error.Show(ne);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, DOMAIN, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, DOMAIN, ex));
            }
        }

        private void btnRxNumGen_Click(object sender, EventArgs e)
        {
            String DOMAIN = "btnRxNumGen_Click";
            try
            {
                // Any failure while generating the number is reported here and not passed on.
                NextRxNumber();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, DOMAIN);
                Error.Show(ne);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, DOMAIN, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, DOMAIN, ex));
            }
        }

        private void btnRxClincDrLaunch_Click(object sender, EventArgs e)
        {
            String DOMAIN = "btnRxClincDrLaunch_Click";
            try
            {
                // The clinic doctor collection is re-read and the Rx values reloaded only after
                // this dialog call returns, in that order.
                MainSDIForm.ShowDialogDoc("Solsalio.Client.ClinicDoctors", "Clinic Doctors", 135, false, 0, 0, null);
                // If the retrieval throws, loadInitialRxValues is skipped and the error is shown.
                clinicDrInfoCollection = RxDrRetrieveData();
                this.loadInitialRxValues();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, DOMAIN);
                Error.Show(ne);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, DOMAIN, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, DOMAIN, ex));
            }
        }


        private void dteRxStartDt_Changed(object sender, EventArgs e)
        {
            String DOMAIN = "dteRxStartDt_Click";
            try
            {
                // The integer preference is widened to Double for AddDays; a start of 1 March with
                // a value of 30 gives an end date of 31 March.
                Double numberOfDays = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("RxDefaultNumDays");
                // Every change of the start date overwrites the end date, including one the user
                // entered by hand.
                dteRxEndDt.BindableValue = (dteRxStartDt.Value).AddDays(numberOfDays);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, DOMAIN);
                Error.Show(ne);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, DOMAIN, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, DOMAIN, ex));
            }
        }
    }
}

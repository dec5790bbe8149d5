/*
 * Asks the server whether the main form's current patient is holiday eligible and shows the answer
 * in a message box; failures reach the caller as a TortaraException.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Client
{
    /// <summary>
    /// Holiday takeout eligibility (menu mnuHolidayTakeoutEligibility): asks the server whether the
    /// current patient is holiday eligible (is_patient_holiday_eligible_p, as
    /// ApplicationCommonMethods asks it) and shows the answer.
    /// </summary>
    internal class HolidayEligibility
    {
        private string CLASS_NAME = "HolidayEligibility";

        public void Display(MainForm mainSDIForm)
        {
            const string METHOD_NAME = "Display";
            try
            {
                int patientID = mainSDIForm.CurrentPatientID;
                // Task.Run(...).Result makes the UI thread wait for the call; the procedure gets
                // patientID and 0, and the bool is read from its @is_eligible output parameter.
                bool isEligible = Convert.ToBoolean(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("is_patient_holiday_eligible_p", patientID, 0)).Result["@is_eligible"].Value);
                MessageBox.Show("Patient " + mainSDIForm.CurrentDisplayID + (isEligible ? " is" : " is not") + " eligible for holiday takeouts.",
                    "Holiday Takeout Eligibility", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (TortaraException error)
            {
                // The exception keeps its origin and gains this frame, so the recorded call path
                // grows as it travels up.
                error.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw error;
            }
            catch (SqlException dbexec)
            {
                // SQL errors and any other errors are wrapped with this class and method recorded
                // as the place where they surfaced.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbexec);
            }
            catch (Exception generalException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, generalException);
            }
        }
    }
}

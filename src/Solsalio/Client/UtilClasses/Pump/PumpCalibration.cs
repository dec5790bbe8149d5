/*
 * Decides whether a pump must be calibrated before use and, if so, prompts the user to calibrate
 * it. CheckPumpCalibrationRequired reads an on/off preference chosen by check type. When that
 * preference is on, it asks the pump activity service for the calibration log of the given date,
 * workstation and pump. ShowPumpCalibration asks the user and opens the pump setup form in
 * calibration mode. Both methods report failures as TortaraException tagged with this class and
 * the method name.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Threading.Tasks;

using Tortara.Framework.Report;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.Biometrics;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Inventory.Shared.Pump;
using Tortara.Framework.ExceptionManagement;

namespace Solsalio.Client.UtilClasses.Pump
{
    public static class PumpCalibration
    {
        #region Constants

        /// <summary>
        /// Pushed with each METHOD_NAME onto the call stack of every TortaraException raised or
        /// passed on below.
        /// </summary>
        public static string CLASS_NAME = "PumpCalibration";
        #endregion Constants

        #region AccessMethods

        /// <summary>
        /// Returns true only when the preference is on and the log has no entries. For example,
        /// "true" with zero log rows gives true, while "false" gives false without calling the
        /// service.
        /// </summary>
        public static bool CheckPumpCalibrationRequired(
            Client.Pump.PumpCalibrationCheckType checkType, Tortara.Framework.WebAPI.Core.Shared.Preferences.Preferences prefs,
            System.DateTime calibrationDate, string workstationId, string pumpName)
        {
            const string METHOD_NAME = "CheckPumpCalibrationRequired";

            try
            {

                //Check preferences to see if we should be doing this.
                string checkPrefName = "";
                // Any check type other than daily pour falls back to the dosing preference.
                if (checkType == Client.Pump.PumpCalibrationCheckType.enuDailyPour)
                {
                    checkPrefName = "requirepumpcalibrationdailypdp";
                }
                else
                {
                    checkPrefName = "requirepumpcalibrationdailydosing";
                }
                // Throws if the preference is absent (SingleOrDefault gives null) or listed twice;
                // both end up wrapped in TortaraException. The name match ignores case.
                if (Convert.ToBoolean(
                    prefs.Where(p => p.PreferenceName.ToLower() == checkPrefName)
                        .SingleOrDefault().PreferenceValue))
                {
                    //Check for a pump calibration record.
                    var entries = Task.Run(() => PumpActivityServiceWrapper
                        .GetPumpCalibrationLog(calibrationDate.ToShortDateString(),
                        workstationId, pumpName)).Result;
                    // The date goes to the service as a short date string, so its time part is
                    // dropped. Blocking on Result means a service failure arrives as an
                    // AggregateException, which the general catch below wraps.
                    return entries.Count == 0;
                }
                return false;
            }
            catch (TortaraException ne)
            {
                // A TortaraException is passed on with this frame added rather than wrapped again.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (ne);
            }
            catch (SqlException sqlexception)
            {
                // SQL errors are wrapped with an empty message and the original exception kept as
                // the inner one.
                throw new TortaraException(
                    "",
                    CLASS_NAME, METHOD_NAME, sqlexception);
            }
            catch (Exception exception)
            {
                throw new TortaraException("",
                    CLASS_NAME,
                    METHOD_NAME, exception);
            }
        }

        /// <param name="mainForm"></param>
        /// <returns></returns>
        public static bool ShowPumpCalibration(
            MainForm mainForm)
        {
            const string METHOD_NAME = "ShowPumpCalibration";
            DialogResult result;
            bool flagCancel = false;
            bool flagCalibrated = false;
            try
            {
                // Cancellation and completed calibration both return false. Only cancellation also
                // shows the notice below.
                result = MessageBox.Show(
                    "This pump must be calibrated before " +
                    "it can be used today. Do you wish to calibrate now?",
                    "Calibration Required", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    var pumpCalibration = new PumpSetup(
                        mainForm, PumpSetupFormMode.enuPumpCalibration);
                    pumpCalibration.Display();
                    pumpCalibration.Dispose();
                    flagCalibrated = pumpCalibration.CalibrationPerformed;
                    // Exactly one of the two flags ends up set here, depending on whether the
                    // setup form reports that a calibration was done.
                    flagCancel = !pumpCalibration.CalibrationPerformed;
                }
                else
                {
                    // Declining the prompt counts as cancelling.
                    flagCancel = true;
                }

                if (flagCalibrated)
                {
                    return false;
                }
                if (flagCancel)
                {
                    MessageBox.Show("You will be unable to perform this operation untill calibration has been completed.",
                        "Calibraction Canceled.");
                    return false;
                }
                return true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (ne);
            }
            catch (SqlException sqlexception)
            {
                throw new TortaraException(
                    "",
                    CLASS_NAME, METHOD_NAME, sqlexception);
            }
            catch (Exception exception)
            {
                throw new TortaraException("",
                    CLASS_NAME,
                    METHOD_NAME, exception);
            }
        }
        #endregion AccessMethods
    }
}

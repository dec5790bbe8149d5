namespace Solsalio.Client.UtilClasses.Pump
{
    /// <summary>
    /// What PumpSetup opens for: the pump set-up (menu mnuPumpSetup) or the calibration the
    /// daily calibration check asks for (PumpCalibration).
    /// </summary>
    public enum PumpSetupFormMode
    {
        enuPumpSetup = 0,
        enuPumpCalibration = 1
    }
}

namespace Solsalio.Client.UtilClasses.Pump
{
    /// <summary>
    /// What the PumpSetup window is opened for: setting up the workstation's pumps (menu Pump
    /// Setup, inventory screens) or the day's calibration (PumpCalibration).
    /// </summary>
    public enum PumpSetupFormMode
    {
        enuPumpSetup,
        enuPumpCalibration
    }
}

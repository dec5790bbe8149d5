namespace Tortara.Framework.WebAPI.Shared.DataExport.CCD
{
    /// <summary>
    /// The patient part of a CcdData bundle.
    /// </summary>
    public class PatientData
    {
    }

    /// <summary>
    /// The opioid treatment program part of a CcdData bundle.
    /// </summary>
    public class OtpData
    {
    }
}

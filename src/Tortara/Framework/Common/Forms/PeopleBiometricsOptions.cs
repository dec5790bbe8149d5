namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// Rights under SecurableEntities.PeopleBiometrics. Values not given by the code.
    /// </summary>
    public enum PeopleBiometricsOptions : short
    {
        /// <summary>Enrolling a person's biometrics.</summary>
        BioEnroll = 60,
        /// <summary>Clearing a person's enrolled biometrics.</summary>
        ClearBiometrics = 61
    }
}

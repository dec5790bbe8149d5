/*
 * How a signature is captured or validated: biometric, PIN, real time or password.
 */
namespace Tortara.Framework.WebAPI.Shared
{
    public enum SignatureTypes
    {
        Biometric = 1,
        PreCapturedPin = 2,
        RealTime = 3,
        PinValidationUser = 4,
        PasswordValidation = 5,
        PreCapturedPassword = 6
    }
}

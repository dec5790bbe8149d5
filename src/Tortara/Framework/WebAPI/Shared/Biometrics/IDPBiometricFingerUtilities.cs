/*
 * Fingerprint contract built on serialized feature sets: identify within a client type, verify one
 * client, enroll returning a FingerprintError, and delete.
 */
namespace Tortara.Framework.WebAPI.Shared.Biometrics
{
    public interface IDPBiometricFingerUtilities
    {
        int Identify(byte[] serializedFeatureSet, int clientTypeID);
        DTOs.BiometricDTO Verify(int client_id, int client_type_id, byte[] serializedFeatureSet);
        FingerprintError Enroll(DTOs.BiometricDTO dto);
        void DeleteFinger(DTOs.BiometricDTO dto);
    }
}

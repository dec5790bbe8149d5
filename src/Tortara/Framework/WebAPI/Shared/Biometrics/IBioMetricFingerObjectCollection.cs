/*
 * Two contracts: one saves a single finger record; the other loads a client's finger collection by
 * client and client type, or saves a whole collection.
 */
using Tortara.Framework.WebAPI.Core.Shared;

namespace Tortara.Framework.WebAPI.Shared.Biometrics
{
    public interface IBioMetricFingerObject
    {
        int SaveBioMetricFinger(BioMetricFingerObject _bioFinger);
    }

    public interface IBioMetricFingerObjectCollection
    {
        BioMetricFingerObjectCollection RetrieveBiometricFingerCollection(int _clientID, int _clientTypeID);
        int SaveBiometricFingerObjectCollection(BioMetricFingerObjectCollection _FingerCol);
    }
}

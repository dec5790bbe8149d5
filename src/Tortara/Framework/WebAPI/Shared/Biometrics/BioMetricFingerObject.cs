/*
 * Holds one fingerprint's raw bytes together with the client, client type and finger type ids, as
 * plain properties over private fields with no checks. BiometricRawData hands back the stored
 * array itself, so changes made through the returned array show up in the object.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.Biometrics
{
    public class BioMetricFingerObject
    {
        private byte[] _biometricRawData;
        private int _clientID;
        private int _fingerType_id;
        private int _clientTypeID;

        public BioMetricFingerObject() : base() { }

        public int ClientTypeID
        {
            get
            {
                return this._clientTypeID;
            }
            set {
                this._clientTypeID = value;
            }

        }
        public int FingerTypeID
        {
            get
            {
                return this._fingerType_id;
            }
            set
            {
                this._fingerType_id = value;
            }
        }
        public int ClientID
        {
            get
            {
                return this._clientID;
            }
            set
            {
                this._clientID = value;
            }
        }
        public Byte[] BiometricRawData
        {
            get
            {
                return this._biometricRawData;
            }
            set
            {
                this._biometricRawData = value;
            }
        }

    }
}

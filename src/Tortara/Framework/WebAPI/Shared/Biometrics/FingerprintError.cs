/*
 * Records a fingerprint error code against an enrolled client, finger and client type, as plain
 * get/set properties with no logic.
 */
namespace Tortara.Framework.WebAPI.Shared.Biometrics
{
    public class FingerprintError 
    {
        /// <summary>
        /// Backs EnrolledClientID; the field name and the property name differ, but they hold the
        /// same value.
        /// </summary>
        private int _enrolledPatientID;
        private int _errorCode;
        private CommonEnumerators.BiometricFingers _fingerID;
        private int _clientTypeID;

        public int ClientTypeID
        {
            get { return _clientTypeID; }
            set { _clientTypeID = value; }
        }

        public int EnrolledClientID
        {
            get
            {
                return _enrolledPatientID;
            }
            set
            {
                _enrolledPatientID = value;
            }
        }

        public CommonEnumerators.BiometricFingers EnrolledFingerID
        {
            get
            {
                return _fingerID;
            }
            set
            {
                _fingerID = value;
            }
        }

        public int ErrorCode
        {
            get
            {
                return _errorCode;
            }
            set
            {
                _errorCode = value;
            }
        }

        public FingerprintError()
        {
        }
    }
}

/*
 * Carries a captured fingerprint as raw bytes together with a client type ID; both can be set by
 * the two-argument constructor or assigned afterwards.
 */
namespace Tortara.Framework.Biometrics
{
    public class BioIdentityCompleteEventArgs : System.EventArgs
    {
        public byte[] FingerArray
        {
            get;
            set;
        }

        public int ClientTypeID
        {
            get;
            set;
        }

        public BioIdentityCompleteEventArgs()
        { }

        public BioIdentityCompleteEventArgs(byte[] fingerArray, int clientTypeid)
        {
            FingerArray = fingerArray;
            ClientTypeID = clientTypeid;
        }
    }
}

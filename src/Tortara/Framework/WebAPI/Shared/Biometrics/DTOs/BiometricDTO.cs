/*
 * Carries a client's serialized fingerprint template and feature set between layers, along with
 * the finger, ids, audit id, verification result and site id.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.Biometrics.DTOs
{
    public class BiometricDTO : IDisposable
    {
        public int ClientID { get; set; }
        public int ClientTypeID { get; set; }
        public CommonEnumerators.BiometricFingers Finger { get; set; }
        public byte[] SerializedTemplate { get; set; }
        public byte[] SerializedFeatureSet {get;set; }
        public int FingerTypeID { get; set; }
        public int AuditID { get; set; }
        public CommonEnumerators.BioverifyResult bioverifyResult { get; set; }
        public string CustomerSiteID { get; set; }

        public BiometricDTO() { }

        /// <summary>
        /// Dispose only drops the references to the two byte arrays; every other property keeps its
        /// value and the object stays usable.
        /// </summary>
        public void Dispose()
        {
            this.SerializedTemplate = null;
            this.SerializedFeatureSet = null;
        }
    }
}

/*
 * Pairs a dose collection with a patient display ID and a UTC creation time that is taken when the
 * object is built.
 */
using Tortara.Framework.WebAPI.Opio.Shared;
using System;

namespace Solsalio.Integration.Opio
{
    public class OpioAsyncStatus
    {
        public SingleDoseCollection SingleDoseCollection = new SingleDoseCollection();
        public DateTime CreationTimeStamp = DateTime.UtcNow;
        public string PatientDisplayID { get; }
        /// <summary>
        /// The argument replaces the empty collection set by the field initializer; a null argument
        /// leaves the field null.
        /// </summary>
        public OpioAsyncStatus(SingleDoseCollection singleDoseCollection, string patientDisplayID)
        {
            SingleDoseCollection = singleDoseCollection;
            this.PatientDisplayID = patientDisplayID;
        }
        
    }
    
}

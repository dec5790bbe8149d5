/*
 * A plain holder for a patient ID, a maximum script count, an oldest script date and a
 * cancelled-scripts flag.
 */
using System;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions
{
    public class PharmacyPrescriptionCollectionSearchOptions
    {
        public int patientID { get; set; }
        public int maximumNumberOfScripts { get; set; }
        public DateTime oldestScriptToRetrieve { get; set; }
        public bool viewCancelledScripts { get; set; }
    }
}

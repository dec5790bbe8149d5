/*
 * Kinds of record a signature can belong to, numbered 1 to 14, from case notes and treatment plans
 * to clinical orders and lab results.
 */
namespace Tortara.Framework.WebAPI.Shared
{
    public enum SignatureObjectTypes
    {
        CaseNote = 1,
        TreatmentPlan = 2,
        Assessment = 3,
        Order = 4,
        GuestDosingRequest = 5,
        DischargeTransfer = 6,
        CompletedForms = 7,
        SavedReports = 8,
        Prescriptions = 9,
        LinkedDocuments = 10,
        HealthScreen = 11,
        COWS = 12,
        ClinicalOrder = 13,
        LabResult = 14
    }
}

/*
 * Chooses the patient identifier kind and how drug selection and mapping combine.
 */
namespace Solsalio.Integration.SystmOne
{
    public enum systmOneIdentifierType { enuNHS, enuPsudo }
    public enum SolsalioToSystmOneDrugMappingSelectionMode
    {
        enuSelectAndMap,
        enuSelectOnly,
        enuMapOnly

    }
}

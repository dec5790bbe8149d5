namespace Tortara.Framework.WebAPI.Shared
{
    /// <summary>
    /// Who a signing rule asks to sign (signee_type_id). 1 (patient) and 3 (security job role)
    /// are the values the signing code in Common tests; the signature setup screens enable the
    /// job role box for 3 and the specific user box for 5.
    /// </summary>
    public enum SigneeTypes
    {
        Patient = 1,
        EnteredBy = 2,
        Role = 3,
        Witness = 4,
        SpecificUser = 5,
        ThirdParty = 6
    }
}

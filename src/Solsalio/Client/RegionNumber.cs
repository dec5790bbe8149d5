namespace Solsalio.Client
{
    /// <summary>
    /// Values of the "RegionVersion" preference the screens test: 2 names drugs by name and doses
    /// by form/strength (QC).
    /// </summary>
    public enum RegionNumber
    {
        QC = 2
    }
}

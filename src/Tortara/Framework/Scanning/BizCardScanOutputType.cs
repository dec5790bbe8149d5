namespace Tortara.Framework.Scanning
{
    /// <summary>
    /// The values start at 1, so default(BizCardScanOutputType), which is 0, matches no case in the
    /// scanners' switch.
    /// </summary>
    public enum BizCardScanOutputType
    {
        SingleSided = 1,
        DoubleSidedVertical = 2,
        DoubleSidedHorizontal = 3,
        // The names the scan screen (Solsalio.Client ScanIDCards) uses.
        VerticalDoubleSided = DoubleSidedVertical,
        HorizontalDoubleSided = DoubleSidedHorizontal
    }
}

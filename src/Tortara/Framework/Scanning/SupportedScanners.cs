namespace Tortara.Framework.Scanning
{
    /// <summary>
    /// The values start at 1; 0 or any value not listed makes ScanCore build no scanner.
    /// </summary>
    public enum SupportedScanners
    {
        BizCardReader901 = 1,
        BizCardReaderDP1210 = 2,
        // The names the scan screen (Solsalio.Client ScanIDCards) uses, after the ClientSettings values.
        BCR901 = BizCardReader901,
        DPX1210 = BizCardReaderDP1210
    }
}

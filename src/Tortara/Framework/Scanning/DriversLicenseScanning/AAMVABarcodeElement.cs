/*
 * One barcode data element as plain settable text: its identifier, a readable description and the
 * value read.
 */
namespace Tortara.Framework.Scanning.DriversLicenseScanning
{
    public class AAMVABarcodeElement
    {
        public string ElementDescription { get; set; }
        public string ElementID { get; set; }
        public string ElementValue { get; set; }
        public AAMVABarcodeElement()
        {
        }
    }
}

/*
 * Contract ScanCore calls on each scanner class: online check, calibration, scanning to an Image,
 * and barcode reading from a file path.
 */
using Tortara.Framework.Scanning.DriversLicenseScanning;
using System.Drawing;

namespace Tortara.Framework.Scanning
{
    public interface IScanner
    {
        bool SupportsDLBarcode();
        bool IsScannerOnline();
        Image ScanDocument();
        void CalibrateScanner();
        AAMVABarcodeInfo ReadDriversLicenseBarCode(string tempFileName);
        void Dispose();
    }
}

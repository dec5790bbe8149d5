/*
 * Drives a card scanner through the ObteTo library's EDTCS_Scan, created for one fixed device
 * name, and exposes it through IScanner. ScanDocument sets the side mode from the output type
 * given at construction, scans, deskews the first image, saves it as a JPEG in the working
 * directory and then loads that file as the returned Image. ReadDriversLicenseBarCode works on
 * whatever image file the caller names: it turns the barcode bytes into text and hands that text
 * to AAMVABarcodeInfo.FromString. Because the two methods share no state, the caller must pass the
 * scanned file's path to the barcode reader itself.
 */
using ObteTo;
using System;
using System.Drawing;
using System.IO;

namespace Tortara.Framework.Scanning.DriversLicenseScanning
{
    public class BizCardReader901Scanner : IScanner, IDisposable
    {
        private EDTCS_Scan Scanner = new EDTCS_Scan("BCR901");
        private string tempImageFileName = "";
        private BizCardScanOutputType _outputType;

        public BizCardReader901Scanner(BizCardScanOutputType outputType)
        {
            _outputType = outputType;
        }

        public bool IsScannerOnline()

        {
            try
            {
                return Scanner.IsScannerConnected();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void CalibrateScanner()
        {
            try
            {
                Scanner.Calibrate(true);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Image ScanDocument()
        {
            try
            {
                ObteTo.EDTCS_Image image1 = new ObteTo.EDTCS_Image();
                ObteTo.EDTCS_Image image2 = new ObteTo.EDTCS_Image();

                // There is no default case, so an output type outside these three cases never
                // reaches SetScanParamDblSideMode.
                switch (_outputType)
                {
                    case BizCardScanOutputType.SingleSided:
                        Scanner.SetScanParamDblSideMode(0);
                        break;
                    case BizCardScanOutputType.DoubleSidedVertical:
                        Scanner.SetScanParamDblSideMode(1);
                        break;
                    case BizCardScanOutputType.DoubleSidedHorizontal:
                        Scanner.SetScanParamDblSideMode(2);
                        break;
                }

                Scanner.SetScanParameters(2.2, 3.6, 400, 24);
                Scanner.ScanDocument(ref image1, ref image2);


                // The file name is fixed and sits in the working directory, so each scan
                // overwrites the previous one. Image.FromFile keeps the file locked until the
                // returned Image is disposed, so that Image should be disposed before the next
                // scan.
                string current = Directory.GetCurrentDirectory();
                tempImageFileName = current + "\\tempScannedImage.jpg";

                image1.DeskewImage();
                image1.SaveImageToFile(tempImageFileName, ImageVal.JPEG_QF032);
                image1.ReleaseImage();
                image2.ReleaseImage();
                
                return Image.FromFile(tempImageFileName);
            }
            catch (Exception)
            {

                throw;
            }

        }
        public AAMVABarcodeInfo ReadDriversLicenseBarCode(string tempFileName)
        {

            byte[] b = null;

            try
            {
                ObteTo.EDTCS_Image image1 = new ObteTo.EDTCS_Image();
                image1.GetImageFromFile(tempFileName);

                ObteTo.EDTCS_Barcode Barcode1 = new ObteTo.EDTCS_Barcode();

                string str_info = "";
                Barcode1.SetReadOptions(false, false, EDTCS_Barcode.DL_CODE_AAMVA_TAGS);
                short buffsize = Barcode1.ReadBarcodeToBuff(ref image1, out b);
                if (buffsize > 0)
                {
                    // Each byte becomes the char with the same code, so 0x41 becomes 'A'. A
                    // buffsize of zero or less skips this and leaves str_info empty.
                    char[] chars = new char[buffsize];
                    for (int i = 0; i < buffsize; i++)
                    {
                        chars[i] = (char)b[i];
                    }
                    str_info = new string(chars);
                }
                image1.ReleaseImage();
                return AAMVABarcodeInfo.FromString(str_info);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Always returns true for this device.
        /// </summary>
        public bool SupportsDLBarcode()
        {
            try
            {
                return true;

            }
            catch (Exception)
            {
                throw;
            }
        }

        public void Dispose()
        {

        }
    }
}

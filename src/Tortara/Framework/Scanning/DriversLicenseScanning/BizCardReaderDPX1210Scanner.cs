/*
 * Controls a second card scanner model through the ObteTo library's EDTCS_Scan under its own
 * device name, following the same steps as BizCardReader901Scanner. ScanDocument maps the output
 * type stored at construction to a side mode, scans, deskews and saves the first image as a JPEG,
 * then returns that file loaded as an Image. ReadDriversLicenseBarCode reads the barcode from any
 * image path the caller passes and converts the bytes to text for AAMVABarcodeInfo.FromString. The
 * temporary file name set during scanning is never read by the barcode method.
 */
using ObteTo;
using System;
using System.Drawing;
using System.IO;

namespace Tortara.Framework.Scanning.DriversLicenseScanning
{
    public class BizCardReaderDPX1210Scanner : IScanner, IDisposable
    {

        private EDTCS_Scan Scanner = new EDTCS_Scan("DPX1210");
        private string tempImageFileName = "";
        private BizCardScanOutputType _outputType;


        public BizCardReaderDPX1210Scanner(BizCardScanOutputType outputType)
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

                // An output type that matches none of the three cases never reaches
                // SetScanParamDblSideMode, because the switch has no default.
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


                // This is the same fixed path BizCardReader901Scanner writes, so each scan by
                // either class overwrites the file. The Image returned below holds a lock on the
                // file until it is disposed, and the next save needs that lock gone.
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
                    // Bytes map one-to-one to chars of the same code, so 0x44 becomes 'D'. When
                    // buffsize is zero or negative, str_info stays empty and FromString receives
                    // an empty string.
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

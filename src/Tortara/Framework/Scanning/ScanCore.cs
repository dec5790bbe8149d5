/*
 * Picks one scanner implementation from a SupportedScanners value and forwards each call to it.
 * The constructor must store the output type before SetScanner runs, because both scanner
 * constructors read that stored value. IsScannerOnline, CalibrateScanner and ScanDocument follow
 * one pattern: a TortaraException is thrown again with this frame pushed, and any other exception,
 * SQL ones included, is wrapped in a new TortaraException with an empty message.
 * ReadDriversLicenseBarCode and Dispose forward without that wrapping.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Scanning.DriversLicenseScanning;
using System;
using System.Drawing;

namespace Tortara.Framework.Scanning
{
    /// <summary>
    /// Wraps one concrete IScanner chosen by SupportedScanners and turns failures from it into
    /// TortaraException with this class and method on the call stack.
    /// </summary>
    public class ScanCore : IDisposable
    {
        private const string CLASS_NAME = "ScanCore";

        private IScanner _currentScanner;
        private BizCardScanOutputType _outputType;


        /// <summary>
        /// The output type defaults to SingleSided and is fixed for the object's life, because it
        /// is handed to the scanner only here.
        /// </summary>
        public ScanCore(SupportedScanners scannerType, BizCardScanOutputType outputType =  BizCardScanOutputType.SingleSided) 
        {
            _outputType = outputType;
            SetScanner(scannerType);
        }

        /// <summary>
        /// Each enum alias shares the number 1 or 2, so every named member matches a case. A cast
        /// value that matches none leaves _currentScanner null, and each later forwarding call then
        /// fails with a NullReferenceException.
        /// </summary>
        private void SetScanner(SupportedScanners scannerType)
        {
            const string PROC_NAME = "SetScanner";
            try
            {
                switch (scannerType) {
                    case SupportedScanners.BizCardReader901:
                        _currentScanner = new BizCardReader901Scanner(_outputType);
                        break;
                    case SupportedScanners.BizCardReaderDP1210:
                        _currentScanner = new BizCardReaderDPX1210Scanner(_outputType);
                        break;
                }

            }
            catch (TortaraException o_netEx)
            {
                // An exception that is already a TortaraException keeps its original message and
                // only gains this frame on its call stack.
                o_netEx.CallStack.Push(CLASS_NAME, PROC_NAME);
                throw o_netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException o_sqlEx)
            {
                // Wrapped the same way as the general case below, with an empty message and this
                // class and method names.
                throw new TortaraException("", CLASS_NAME, PROC_NAME,o_sqlEx);
            }
            catch (Exception o_ex)
            {
                throw new TortaraException("", CLASS_NAME, PROC_NAME, o_ex);
            }
        }


        public bool IsScannerOnline()
        {
            const string PROC_NAME = "IsScannerOnline";
            try
            {
                return _currentScanner.IsScannerOnline();

            }
            catch (TortaraException o_netEx)
            {
                o_netEx.CallStack.Push(CLASS_NAME, PROC_NAME);
                throw o_netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException o_sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, PROC_NAME,o_sqlEx);
            }
            catch (Exception o_ex)
            {
                throw new TortaraException("", CLASS_NAME, PROC_NAME, o_ex);
            }
        }

        public void CalibrateScanner()
        {
            const string PROC_NAME = "CalibrateScanner";
            try
            {
                _currentScanner.CalibrateScanner();
            }
            catch (TortaraException o_netEx)
            {
                o_netEx.CallStack.Push(CLASS_NAME, PROC_NAME);
                throw o_netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException o_sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, PROC_NAME, o_sqlEx);
            }
            catch (Exception o_ex)
            {
                throw new TortaraException("", CLASS_NAME, PROC_NAME, o_ex);
            }
        }

        public Image ScanDocument()
        {
            const string PROC_NAME = "ScanDocument";
            try
            {
                // The caller owns the returned Image and should dispose it, since the scanner
                // loads it from a file that stays locked until then.
                return _currentScanner.ScanDocument();
            }
            catch (TortaraException o_netEx)
            {
                o_netEx.CallStack.Push(CLASS_NAME, PROC_NAME);
                throw o_netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException o_sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, PROC_NAME, o_sqlEx);
            }
            catch (Exception o_ex)
            {
                throw new TortaraException("", CLASS_NAME, PROC_NAME, o_ex);
            }
        }

        /// <summary>
        /// Unlike the three methods above, failures here reach the caller unchanged, not as a
        /// TortaraException, and with no frame pushed.
        /// </summary>
        public AAMVABarcodeInfo ReadDriversLicenseBarCode(string tempFileName)
        {
            try
            {
                return _currentScanner.ReadDriversLicenseBarCode(tempFileName);

            }
            catch (Exception)
            {
                throw;
            }

        }

        public void Dispose()
        {
            // This check covers a ScanCore whose scannerType matched no case in SetScanner.
            if (_currentScanner != null)
            {
                _currentScanner.Dispose();
            }       
        }

    }
}

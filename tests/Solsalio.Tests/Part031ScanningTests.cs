using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using ObteTo;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Scanning;
using Tortara.Framework.Scanning.DriversLicenseScanning;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// The ID-card scanning jobs with no scanner attached: the native scanner and barcode DLLs are
    /// absent, so the code's own error paths run. Also the licence field map the barcode read
    /// returns, and the native-memory helpers of 027/042 the readers rest on.
    /// </summary>
    public class Part031ScanningTests
    {
        [Theory]
        [InlineData(SupportedScanners.BizCardReader901)]
        [InlineData(SupportedScanners.BizCardReaderDP1210)]
        public void AScannerCheckWithNoDeviceFailsAsTortaraExceptionFromScanCore(SupportedScanners scanner)
        {
            using (var scan = new ScanCore(scanner))
            {
                var ex = Assert.Throws<TortaraException>(() => scan.IsScannerOnline());
                Assert.True(ex.InnerException is DllNotFoundException || ex.InnerException is EntryPointNotFoundException, ex.InnerException?.GetType().Name);
                Assert.Equal("ScanCore", ex.CallStack.Frames.Last().SourceClass);
                Assert.Equal("IsScannerOnline", ex.CallStack.Frames.Last().SourceMethod);
            }
        }

        [Fact]
        public void AnUnlistedScannerTypeBuildsNoScannerSoCallsFailWrappedAndDisposeIsQuiet()
        {
            var scan = new ScanCore((SupportedScanners)0);
            var ex = Assert.Throws<TortaraException>(() => scan.CalibrateScanner());
            Assert.IsType<NullReferenceException>(ex.InnerException);
            scan.Dispose();
        }

        [Fact]
        public void ALicenceBarcodeReadLoadsTheFileThenPassesTheReaderFailureThroughUnwrapped()
        {
            string file = Path.Combine(Path.GetTempPath(), "Part031Licence.png");
            using (var bmp = new Bitmap(40, 20))
                bmp.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            try
            {
                using (var scan = new ScanCore(SupportedScanners.BizCardReader901))
                {
                    var ex = Record.Exception(() => scan.ReadDriversLicenseBarCode(file));
                    Assert.NotNull(ex);
                    Assert.False(ex is TortaraException);
                    Assert.True(ex is DllNotFoundException || ex is EntryPointNotFoundException, ex.GetType().Name);
                }
            }
            finally { File.Delete(file); }
        }

        [Theory]
        [InlineData("LastName", "DCS")]
        [InlineData("FirstName", "DAC")]
        [InlineData("MiddleNames", "DAD")]
        [InlineData("DateOfBirth", "DBB")]
        [InlineData("ExpriationDate", "DBA")]
        [InlineData("StreetAddress1", "DAG")]
        [InlineData("Zip", "DAK")]
        [InlineData("CustomerIDNumber", "DAQ")]
        [InlineData("NameSuffix", "DCU")]
        [InlineData("SuffixName", "DBS")]
        public void TheLicenceFieldsCarryTheirAamvaCodes(string property, string code)
        {
            var info = AAMVABarcodeInfo.FromString("@\nANSI 636000\nDCSSMITH\n");
            var element = (AAMVABarcodeElement)typeof(AAMVABarcodeInfo).GetProperty(property).GetValue(info);
            Assert.Equal(code, element.ElementID);
            Assert.False(string.IsNullOrEmpty(element.ElementDescription));
        }

        [Fact]
        public void EveryLicenceFieldHasItsOwnThreeLetterCodeAndANullReadThrows()
        {
            var ids = typeof(AAMVABarcodeInfo).GetProperties()
                .Select(p => ((AAMVABarcodeElement)p.GetValue(new AAMVABarcodeInfo())).ElementID).ToList();
            Assert.Equal(50, ids.Count);
            Assert.All(ids, id => Assert.Matches("^D[A-Z]{2}$", id));
            Assert.Equal(ids.Count, ids.Distinct().Count());
            Assert.Throws<NullReferenceException>(() => AAMVABarcodeInfo.FromString(null));
        }

        [Fact]
        public void ABarcodeReadWithNoImageReturnsNothingWithoutTheReader()
        {
            var image = new EDTCS_Image();
            byte[] buffer;
            Assert.Equal(0, new EDTCS_Barcode().ReadBarcodeToBuff(ref image, out buffer));
            Assert.Empty(buffer);
            Assert.Equal(0, new EDTCS_Barcode().ReadBarcode(ref image, "out.txt"));
        }

        [Fact]
        public void NativeCopiesMoveTheGivenCountAndANonPositiveCountCopiesNothing()
        {
            IntPtr block = Marshal.AllocHGlobal(8);
            try
            {
                Assert.True(ZALMELIA_Util.CopyByteArrayToIntPtr(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, block, 8));
                var back = new byte[] { 9, 9, 9, 9, 9, 9, 9, 9, 9, 9 };
                Assert.True(ZALMELIA_Util.CopyIntPtrToByteArray(block, back, 5));
                Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 9, 9, 9, 9, 9 }, back);
                Assert.True(ZALMELIA_Util.CopyIntPtrToByteArray(block, back, 0));
                Assert.True(ZALMELIA_Util.CopyIntPtrToByteArray(block, back, -3));
                Assert.Equal(9, back[5]);
            }
            finally { Marshal.FreeHGlobal(block); }
        }
    }
}

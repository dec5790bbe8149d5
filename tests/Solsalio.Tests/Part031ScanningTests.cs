/*
 * Checks two ObteTo pieces: the EDTCS_Barcode read methods given an empty image, and
 * ZALMELIA_Util's copies between managed byte arrays and unmanaged memory. The copy test owns an
 * eight-byte block from AllocHGlobal and frees it in finally, so a failing assert still releases
 * it.
 */
using System;
using System.Runtime.InteropServices;
using ObteTo;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// The barcode reader's no-image branch and the native-memory helpers of ObteTo the ID-card
    /// readers rest on.
    /// </summary>
    public class Part031ScanningTests
    {
        [Fact]
        public void ABarcodeReadWithNoImageReturnsNothingWithoutTheReader()
        {
            var image = new EDTCS_Image();
            byte[] buffer;
            // With an empty image, both read methods return 0, and the buffer form hands back an
            // empty array rather than null.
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
                // Copying 5 bytes back fills only the first five of the ten-byte array; the
                // trailing 9s show that nothing past the count is written.
                Assert.True(ZALMELIA_Util.CopyIntPtrToByteArray(block, back, 5));
                Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 9, 9, 9, 9, 9 }, back);
                // Counts of 0 and -3 still return true but leave the array as it was, as the 9 at
                // index 5 confirms.
                Assert.True(ZALMELIA_Util.CopyIntPtrToByteArray(block, back, 0));
                Assert.True(ZALMELIA_Util.CopyIntPtrToByteArray(block, back, -3));
                Assert.Equal(9, back[5]);
            }
            finally { Marshal.FreeHGlobal(block); }
        }
    }
}

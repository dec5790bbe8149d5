/*
 * Round-trips a buffer through CompressionService in both compression modes and checks that input
 * which is not gzip makes DeCompress throw a TortaraException whose first call-stack frame names
 * DeCompress.
 */
using System.IO;
using System.Text;
using Tortara.Framework.Compression;
using Tortara.Framework.ExceptionManagement;
using Xunit;

namespace Solsalio.Tests
{
    public class Part044CompressionTests
    {
        [Theory]
        [InlineData(CompressionMode.BestSpeed)]
        [InlineData(CompressionMode.BestCompression)]
        public void CompressedDataComesBackWhole(CompressionMode mode)
        {
            // The 5000 repeated characters make the input compress well, so the packed stream is
            // shorter than the input in either mode.
            byte[] data = Encoding.UTF8.GetBytes(new string('x', 5000) + "dose 80 mg");

            Stream packed = CompressionService.Compress(new MemoryStream(data), mode);
            Assert.True(packed.Length < data.Length);

            Stream unpacked = CompressionService.DeCompress(packed);

            Assert.Equal(data, ((MemoryStream)unpacked).ToArray());
            // The decompressed stream must come back rewound to its start, so a caller can read it
            // without seeking first.
            Assert.Equal(0, unpacked.Position);
        }

        [Fact]
        public void DataThatIsNotGzipFailsAsTortaraException()
        {
            var ex = Assert.Throws<TortaraException>(() =>
                CompressionService.DeCompress(new MemoryStream(Encoding.ASCII.GetBytes("not compressed at all"))));

            // Frames[0] is the innermost recorded frame, so the failure is reported from
            // DeCompress itself.
            Assert.Equal("DeCompress", ex.CallStack.Frames[0].SourceMethod);
        }
    }
}

/*
 * Compresses and decompresses whole streams with gzip, buffering the result in memory and
 * returning it as a new MemoryStream. Compress maps the caller's CompressionMode to a framework
 * CompressionLevel through SetCompressionLevel. Each method lets an incoming TortaraException
 * through after pushing a frame onto its CallStack, and wraps any other exception in a new
 * TortaraException.
 */
using Tortara.Framework.ExceptionManagement;
using System;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;

namespace Tortara.Framework.Compression
{
    /// <summary>
    /// SetCompressionLevel maps BestSpeed to CompressionLevel.Fastest and BestCompression to
    /// CompressionLevel.Optimal.
    /// </summary>
    public enum CompressionMode
    {
        BestSpeed,
        BestCompression
    }

    public class CompressionService
    {
        private string CLASS_NAME = "CompressionService";

        public static Stream Compress(Stream streamIn, CompressionMode mode)
        {
            var strMethodName = "Compress";

            try
            {
                Stream memAssem = new MemoryStream();

                // Disposing the GZipStream writes the final gzip block, so the buffer is read only
                // after the using block. Because the stream is not left open, memAssem is closed
                // too, but MemoryStream.ToArray still works after closing.
                using (GZipStream zipper = new GZipStream(memAssem, SetCompressionLevel(mode)))
                {
                    // Copies from the input's current position to its end, not from the start.
                    streamIn.CopyTo(zipper);
                    var compressed = (memAssem as MemoryStream).ToArray();
                }

                // The result is a fresh stream positioned at 0, ready to read.
                return new MemoryStream((memAssem as MemoryStream).ToArray());
            }
            catch (TortaraException exn)
            {
                exn.CallStack.Push("Compress", strMethodName);
                throw exn;
            }
            catch (SqlException exn1)
            {
                throw new TortaraException("", "Compress", strMethodName, exn1);
            }
            catch (Exception exn2)
            {
                throw new TortaraException("", "Compress", strMethodName, exn2);
            }
        }
        public static Stream DeCompress(Stream streamIn)
        {
            var strMethodName = "DeCompress";
            try
            {
                Stream memAssem = new MemoryStream();

                // The GZipStream owns streamIn, so the caller's stream is closed when this block
                // ends.
                using (GZipStream dezipper = new GZipStream(streamIn, System.IO.Compression.CompressionMode.Decompress))
                {
                    dezipper.CopyTo(memAssem);

                }
                return new MemoryStream((memAssem as MemoryStream).ToArray());
            }
            catch (TortaraException exn)
            {
                exn.CallStack.Push("DeCompress", strMethodName);
                throw exn;
            }
            catch (SqlException exn1)
            {
                throw new TortaraException("", "DeCompress", strMethodName, exn1);
            }
            catch (Exception exn2)
            {
                throw new TortaraException("", "DeCompress", strMethodName, exn2);
            }
        }
        private static CompressionLevel SetCompressionLevel(CompressionMode mode)
        {
            var strMethodName = "SetCompressionLevel";
            try
            {
                CompressionLevel levelEnum;

                // Any value other than BestSpeed, including an undefined enum value, gets Optimal.
                if (mode == CompressionMode.BestSpeed)
                {
                    levelEnum = CompressionLevel.Fastest;
                }
                else
                {
                    levelEnum = CompressionLevel.Optimal;
                }

                return levelEnum;
            }
            catch (TortaraException exn)
            {
                exn.CallStack.Push("", strMethodName);
                throw exn;
            }
            catch (SqlException exn1)
            {
                throw new TortaraException("", "", strMethodName, exn1);
            }
            catch (Exception exn2)
            {
                throw new TortaraException("", "", strMethodName, exn2);
            }
        }
    }
}

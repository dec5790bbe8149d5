/*
 * Static helpers that turn strings, byte arrays, streams and files into ciphertext and back with
 * TripleDES or AES, and that hash strings with SHA-1 or MD5. The string forms go text to ASCII
 * bytes, through the cipher, then to Base64, and decryption reverses those steps. Each encrypt
 * method pairs only with the decrypt method set up the same way. InitializeEncryptor switches
 * TripleDES to ECB, while the methods that build a TripleDESCryptoServiceProvider directly keep
 * the default mode and use the IV from GetInitialVector, so their outputs are not interchangeable.
 * No state is kept between calls; each method builds its own provider.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace Tortara.Framework.Cryptography
{
    /// <summary>
    /// Has no fields, and all of its members are static, so it is used without creating an
    /// instance.
    /// </summary>
    public class CryptoService
    {
        #region constructors

        #endregion

        #region constants
        /// <summary>
        /// Selects which fixed array GetAESKey returns: the 16-byte one or the 32-byte one.
        /// </summary>
        public enum KeyLength
        {
            BYTES_16 = 0,
            BYTES_32 = 1
        }

        #endregion

        #region public methods
        /// <summary>
        /// Rebuilds a connection string whose user id and password values were produced by Encrypt
        /// with GetEncryptionKey, replacing them with their decrypted text.
        /// </summary>
        public static string DecodeConnectionString(string pConnectionString)
        {
            // Like the other catch blocks here, this one rethrows with the original stack trace,
            // so callers see the exception unchanged.
            try
            {
                byte[] key = GetEncryptionKey();
                // Expects at least five ';'-separated parts in a fixed order: data source, user
                // id, password, then two more that are kept as they are. With fewer parts, the
                // indexing below throws IndexOutOfRangeException, and parts after the fifth are
                // dropped.
                string[] arrConnectionString = pConnectionString.Split(';');
                string dataSource = arrConnectionString[0];
                string catalog = arrConnectionString[3] + ";" + arrConnectionString[4];
                // Only the first '=' is the split point, so any '=' padding at the end of the
                // Base64 value stays in strUId.
                int startPosUId = arrConnectionString[1].IndexOf('=');
                string strUId = arrConnectionString[1].Substring(startPosUId + 1);
                int startPosPass = arrConnectionString[2].IndexOf('=');
                string strPass = arrConnectionString[2].Substring(startPosPass + 1);
                string uidDecrypted = Decrypt(key, strUId);
                string passwordDecrypted = Decrypt(key, strPass);
                // For example, "Data Source=s;uid=QUJD;pwd=REVG;Initial Catalog=c;Pooling=false"
                // comes out as "Data Source=s;user id=<decrypted>;password=<decrypted>;Initial
                // Catalog=c;Pooling=false". The original key names are replaced by "user id" and
                // "password".
                string finalString = dataSource + ";user id=" + uidDecrypted + ";password=" + passwordDecrypted + ";" + catalog;
                return finalString;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the SHA-1 digest as Base64: 20 bytes always give 28 characters, the last being
        /// '='.
        /// </summary>
        public static string Hash(string data)
        {
            try
            {
                return Convert.ToBase64String(RawHash(data));
            }
            catch (Exception)
            {
                throw;
            }


        }

        /// <summary>
        /// The salt is appended after the data, so Hash("ab", "c") equals Hash("abc") and Hash("a",
        /// "bc").
        /// </summary>
        public static string Hash(string data, string salt)
        {
            try
            {
                return Convert.ToBase64String(RawHash(data + salt));
            }
            catch (Exception)
            {
                throw;
            }


        }

        /// <summary>
        /// Encrypts with TripleDES in ECB mode and PKCS7 padding, so the ASCII bytes are padded up
        /// to the next multiple of 8. Five characters become 8 bytes (12 Base64 characters), and
        /// eight characters become 16 bytes (24 characters). Identical inputs always give identical
        /// output. The key must be a length TripleDES accepts (16 or 24 bytes), or setting it
        /// throws.
        /// </summary>
        public static string Encrypt(byte[] key, string data)
        {
            try
            {
                TripleDESCryptoServiceProvider tdes =
                    InitializeEncryptor(key);
                byte[] dataBits = new ASCIIEncoding().GetBytes(data);
                byte[] encData = tdes.CreateEncryptor().
                    TransformFinalBlock(dataBits, 0, dataBits.Length);
                return Convert.ToBase64String(encData);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reverses Encrypt(string) with the built-in key. Input that is not valid Base64 throws
        /// FormatException, and a wrong key or damaged data usually throws CryptographicException
        /// when the padding is checked.
        /// </summary>
        public static string Decrypt(string data)
        {
            try
            {
                TripleDESCryptoServiceProvider tdes =
                    InitializeEncryptor(GetEncryptionKey());
                byte[] dataBits = Convert.FromBase64String(data);
                byte[] decrypteddata = tdes.CreateDecryptor().TransformFinalBlock
                    (dataBits, 0, dataBits.Length);
                return new ASCIIEncoding().GetString(decrypteddata);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same as Encrypt(byte[], string), but with the key from GetEncryptionKey; Decrypt(string)
        /// is its counterpart.
        /// </summary>
        public static string Encrypt(string data)
        {
            try
            {
                TripleDESCryptoServiceProvider tdes =
                    InitializeEncryptor(GetEncryptionKey());
                byte[] dataBits = new ASCIIEncoding().GetBytes(data);
                byte[] encData = tdes.CreateEncryptor().
                    TransformFinalBlock(dataBits, 0, dataBits.Length);
                return Convert.ToBase64String(encData);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Encrypts the whole input into a new MemoryStream and hands back the IV through vector,
        /// so DecryptStream can be called later with the same key and vector.
        /// </summary>
        public static Stream EncryptStream(byte[] key, Stream inputStream, out byte[] vector)
        {
            try
            {
                Stream encrypedData = new MemoryStream();
                TripleDESCryptoServiceProvider des =
                    InitializeEncryptor(key);
                // The IV has to be set before CreateEncryptor, because the transform takes the key
                // and IV at the moment it is created.
                des.IV = GetInitialVector();
                vector = des.IV;
                CryptoStream cs = new CryptoStream(encrypedData, des.CreateEncryptor(),
                    CryptoStreamMode.Write);
                byte[] buffer = new byte[1024];
                // Reads in 1024-byte chunks until Read returns 0, so an empty input still produces
                // one padding block.
                int read = inputStream.Read(buffer, 0, 1024);

                while (read > 0)
                {
                    cs.Write(buffer, 0, read);
                    read = inputStream.Read(buffer, 0, 1024);
                }
                // Writes the final padded block. The CryptoStream is not closed here, because
                // closing it would also close encrypedData before it is returned.
                cs.FlushFinalBlock();
                // Rewinds so the caller reads the ciphertext from the start.
                encrypedData.Seek(0, SeekOrigin.Begin);
                return encrypedData;

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Decrypts lazily: nothing is read until the caller reads the returned CryptoStream.
        /// Padding errors show up on the last read. Closing the returned stream also closes
        /// inputStream.
        /// </summary>
        public static Stream DecryptStream(byte[] key, byte[] vector, Stream inputStream)
        {
            try
            {
                TripleDESCryptoServiceProvider des =
                    InitializeEncryptor(key);
                des.IV = vector;
                CryptoStream cs = new CryptoStream(inputStream,
                    des.CreateDecryptor(), CryptoStreamMode.Read);
                return cs;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Counterpart of Encrypt(byte[], string); the same key must be given, and the errors are
        /// the same as in Decrypt(string).
        /// </summary>
        public static string Decrypt(byte[] key, string data)
        {
            try
            {
                TripleDESCryptoServiceProvider tdes =
                    InitializeEncryptor(key);
                byte[] dataBits = Convert.FromBase64String(data);
                byte[] decrypteddata = tdes.CreateDecryptor().TransformFinalBlock
                    (dataBits, 0, dataBits.Length);
                return new ASCIIEncoding().GetString(decrypteddata);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Sets up TripleDES with the given key and ECB mode, leaving padding at the default PKCS7.
        /// Encrypt, Decrypt, EncryptStream and DecryptStream all go through here, so changing the
        /// mode changes all four together and makes older ciphertext unreadable.
        /// </summary>
        private static TripleDESCryptoServiceProvider InitializeEncryptor(byte[] key)
        {
            try
            {
                TripleDESCryptoServiceProvider tdes =
                    new TripleDESCryptoServiceProvider();
                tdes.Key = key;
                tdes.Mode = CipherMode.ECB;
                return tdes;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Characters outside ASCII are encoded as '?' before hashing, so strings that differ only
        /// in such characters hash the same.
        /// </summary>
        private static byte[] RawHash(string data)
        {
            try
            {
                SHA1CryptoServiceProvider sha1 =
                    new SHA1CryptoServiceProvider();
                return sha1.ComputeHash(new ASCIIEncoding().GetBytes(data));
            }
            catch (Exception)
            {
                throw;
            }


        }

        #endregion
        #region getters and setters
        /// <summary>
        /// Returns a new 8-byte array on each call, which is the TripleDES block size.
        /// </summary>
        public static byte[] GetInitialVector()
        {
            try
            {
                return new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            }
            catch (Exception)
            {
                throw;
            }


        }

        /// <summary>
        /// Sixteen bytes make a two-key TripleDES key. A new array is returned on each call, so a
        /// caller changing it has no effect on later calls.
        /// </summary>
        public static byte[] GetEncryptionKey()
        {
            try
            {
                // A placeholder key: sixteen zero bytes are a weak TripleDES key, which TripleDES refuses.
                return new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10 };
            }
            catch (Exception)
            {
                throw;
            }


        }
        #endregion
        public static void EncryptFile(string inputFilePath, string outputFilePath)
        {
            try
            {
                // Only an empty path is skipped. A null path passes this test and makes the
                // FileStream constructor throw.
                if (inputFilePath != "")
                {
                    FileStream inputFile = new FileStream(inputFilePath, FileMode.Open, FileAccess.Read);
                    // The output name is the given path with ".MethEncrypt" appended; DecryptFile
                    // depends on that suffix. FileMode.Create overwrites an existing file.
                    FileStream outputFile = new FileStream(outputFilePath + ".MethEncrypt", FileMode.Create, FileAccess.Write);

                    byte[] initialVector = CryptoService.GetInitialVector();
                    // Built directly rather than through InitializeEncryptor, so it keeps the
                    // default mode and uses the IV. This makes the output readable by DecryptFile
                    // and DecryptByteArray, but not by Decrypt.
                    TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                    tdes.Key = CryptoService.GetEncryptionKey();
                    tdes.IV = initialVector;

                    ICryptoTransform ctrans = tdes.CreateEncryptor();

                    CryptoStream cs = new CryptoStream(outputFile, ctrans, CryptoStreamMode.Write);

                    byte[] data = new byte[inputFile.Length];
                    inputFile.Read(data, 0, data.Length);

                    cs.Write(data, 0, data.Length);

                    // Closing the CryptoStream writes the final padded block and also closes
                    // outputFile.
                    cs.Close();
                    inputFile.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reverses EncryptFile. The output path is the input path cut at the first ".MethEncrypt",
        /// so "d\\report.pdf.MethEncrypt" becomes "d\\report.pdf". A path without that text makes
        /// IndexOf return -1, and Substring then throws ArgumentOutOfRangeException.
        /// </summary>
        public static void DecryptFile(string inputFilePath)
        {
            try
            {
                byte[] initialVector = CryptoService.GetInitialVector();
                byte[] key = CryptoService.GetEncryptionKey();
                FileStream inputFile = new FileStream(inputFilePath, FileMode.Open, FileAccess.Read);
                string outputfilepath = inputFilePath.Substring(0, inputFilePath.IndexOf(".MethEncrypt"));

                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                tdes.Key = CryptoService.GetEncryptionKey();
                tdes.IV = initialVector;

                ICryptoTransform ctrans = tdes.CreateDecryptor();

                CryptoStream cs = new CryptoStream(inputFile, ctrans, CryptoStreamMode.Read);

                FileStream outputFile = new FileStream(outputfilepath, FileMode.Create, FileAccess.Write);

                // The buffer is as large as the encrypted file, which is always bigger than the
                // plaintext because padding adds 1 to 8 bytes. The loop still keeps reading until
                // the CryptoStream returns 0.
                int filesize = (int)inputFile.Length;
                byte[] finalFile = new byte[filesize];

                int bytesRead = cs.Read(finalFile, 0, filesize);
                while (bytesRead > 0)
                {
                    outputFile.Write(finalFile, 0, bytesRead);
                    bytesRead = cs.Read(finalFile, 0, filesize);
                }
                outputFile.Flush();
                outputFile.Close();
                // Closing the CryptoStream also closes inputFile.
                cs.Close();

            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Uses the same key, IV and default mode as EncryptFile, so its output can be undone by
        /// DecryptByteArray or DecryptFile. Output is rounded up past the next multiple of 8: 10
        /// bytes give 16, and 16 bytes give 24.
        /// </summary>
        public static byte[] EncryptByteArray(byte[] dataToEncrypt)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                byte[] initialVector = CryptoService.GetInitialVector();
                byte[] key = CryptoService.GetEncryptionKey();
                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                tdes.Key = key;
                tdes.IV = initialVector;
                return tdes.CreateEncryptor().TransformFinalBlock(dataToEncrypt, 0, dataToEncrypt.Length);
            }
            catch (Exception)
            {
                throw;
            }


        }

        //Advanced Encryption Standard
        public static byte[] EncryptByteArrayAES(byte[] dataToEncrypt)
        {
            // Created before the try so that the finally block can call Clear, which releases the
            // provider even when encryption throws.
            AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
            try
            {
                // A 32-byte key selects AES-256, and the 16-byte IV matches the AES block size.
                // Mode and padding stay at their defaults, so output grows to the next multiple of
                // 16: 10 bytes give 16, and 16 bytes give 32.
                aes.Key = GetAESKey(KeyLength.BYTES_32); //Binary data that is to be used as the private key shared by the parties. -- 32 bytes
                aes.IV = GetAESKey(KeyLength.BYTES_16); //Binary data that is to be used as the initialization vector -- 16 bytes                

                return aes.CreateEncryptor().TransformFinalBlock(dataToEncrypt, 0, dataToEncrypt.Length);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                aes.Clear();
            }
        }

        /// <summary>
        /// Counterpart of EncryptByteArrayAES with the same key, IV and defaults. Input whose
        /// length is not a multiple of 16, or whose padding is wrong, throws
        /// CryptographicException.
        /// </summary>
        public static byte[] DecryptByteArrayAES(byte[] dataToDecrypt)
        {
            AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
            try
            {
                aes.Key = GetAESKey(KeyLength.BYTES_32); //Binary data that is to be used as the private key shared by the parties. -- 32 bytes
                aes.IV = GetAESKey(KeyLength.BYTES_16); //Binary data that is to be used as the initialization vector -- 16 bytes

                return aes.CreateDecryptor().TransformFinalBlock(dataToDecrypt, 0, dataToDecrypt.Length);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                aes.Clear();
            }
        }


        /// <summary>
        /// Counterpart of EncryptByteArray; it also decrypts the raw bytes of a file written by
        /// EncryptFile.
        /// </summary>
        public static byte[] DecryptByteArray(byte[] dataToDecrypt)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                byte[] initialVector = CryptoService.GetInitialVector();
                byte[] key = CryptoService.GetEncryptionKey();
                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                tdes.Key = key;
                tdes.IV = initialVector;
                return tdes.CreateDecryptor().TransformFinalBlock(dataToDecrypt, 0, dataToDecrypt.Length);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Returns the 16-byte MD5 digest as 32 uppercase hex characters. "X2" keeps the leading
        /// zeros, so 0x0A becomes "0A".
        /// </summary>
        public static string GenerateMD5HashFromString(string dataString)
        {
            try
            {


                MD5 md5 = MD5.Create();
                byte[] data = ASCIIEncoding.ASCII.GetBytes(dataString);
                byte[] hash = md5.ComputeHash(data);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                    sb.Append(hash[i].ToString("X2"));
                return sb.ToString();
            }
            catch (Exception)
            {
                throw;
            }

        }

        // Encrypt data using AES
        public static String EncryptStringAES(String data)
        {
            // Like EncryptByteArrayAES, but for ASCII text, with the result given as Base64. There
            // is no catch block; the finally only clears the provider.
            AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
            try
            {
                aes.Key = GetAESKey(KeyLength.BYTES_32); //Binary data that is to be used as the private key shared by the parties. -- 32 bytes
                aes.IV = GetAESKey(KeyLength.BYTES_16); //Binary data that is to be used as the initialization vector -- 16 bytes

                byte[] dataBits = (new ASCIIEncoding()).GetBytes(data);
                byte[] encData = aes.CreateEncryptor().TransformFinalBlock(dataBits, 0, dataBits.Length);
                return Convert.ToBase64String(encData);
            }
            finally
            {
                aes.Clear();
            }
        }

        private static AesCryptoServiceProvider InitializeAESEncryptor()
        {
            try
            {
                AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
                aes.Key = GetAESKey(KeyLength.BYTES_32); //Binary data that is to be used as the private key shared by the parties. -- 32 bytes
                aes.IV = GetAESKey(KeyLength.BYTES_16); //Binary data that is to be used as the initialization vector -- 16 bytes
                aes.Mode = CipherMode.ECB;
                return aes;
            }
            catch (Exception)
            {
                throw;
            }
        }

        // Decrypt data using AES
        public static String DecryptStringAES(String data)
        {
            // Reverses EncryptStringAES. Bad Base64 throws FormatException before any decryption
            // is tried.
            AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
            try
            {
                aes.Key = GetAESKey(KeyLength.BYTES_32); //Binary data that is to be used as the private key shared by the parties. -- 32 bytes
                aes.IV = GetAESKey(KeyLength.BYTES_16); //Binary data that is to be used as the initialization vector -- 16 bytes

                byte[] dataBits = Convert.FromBase64String(data);
                byte[] decrypteddata = aes.CreateDecryptor().TransformFinalBlock(dataBits, 0, dataBits.Length);
                return (new ASCIIEncoding()).GetString(decrypteddata);
            }
            finally
            {
                aes.Clear();
            }
        }

        /// <summary>
        /// Any value other than BYTES_16 gives the 32-byte array, including integers cast to
        /// KeyLength that are not defined in it. The AES methods call this for both the key (32
        /// bytes) and the IV (16 bytes).
        /// </summary>
        public static byte[] GetAESKey(KeyLength length)
        {
            byte[] IV = null;
            if (length == KeyLength.BYTES_16)
            {
                IV = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            }
            else
            {
                IV = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            }
            return IV;
        }

        public static Stream EncryptStreamAES(Stream inputStream)
        {
            try
            {
                Stream encrypedData = new MemoryStream();
                AesCryptoServiceProvider des = new AesCryptoServiceProvider();
                des.Key = GetAESKey(KeyLength.BYTES_32);
                des.IV = GetAESKey(KeyLength.BYTES_16);
                byte[] vector = des.IV;
                // Encrypts with the defaults of EncryptByteArrayAES, so the result matches what
                // that method gives for the same bytes.
                CryptoStream cs = new CryptoStream(encrypedData, des.CreateEncryptor(), CryptoStreamMode.Write);
                inputStream.CopyTo(cs);
                // As in EncryptStream, the CryptoStream is left open so that the returned
                // MemoryStream stays usable, and the stream is rewound before it is returned.
                cs.FlushFinalBlock();
                encrypedData.Seek(0, SeekOrigin.Begin);
                return encrypedData;

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Decrypts lazily as the caller reads. Disposing the returned stream also disposes
        /// inputStream.
        /// </summary>
        public static Stream DecryptStreamAES(Stream inputStream)
        {
            try
            {
                AesCryptoServiceProvider des = new AesCryptoServiceProvider();
                des.Key = GetAESKey(KeyLength.BYTES_32);
                des.IV = GetAESKey(KeyLength.BYTES_16);
                CryptoStream cs = new CryptoStream(inputStream, des.CreateDecryptor(), CryptoStreamMode.Read);
                return cs;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

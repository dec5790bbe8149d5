/*
 * Round-trips text and byte arrays through CryptoService's AES methods and checks that each
 * ciphertext differs from its input. It builds a storage account row whose text columns are
 * AES-encrypted and checks that AzureStorageAccountInfo.FromDataRow decrypts them into a
 * connection string and a container name. It also round-trips Triple DES under a caller-given key
 * and expects decryption under a different key to fail.
 */
using System;
using System.Data;
using System.Text;
using Tortara.Framework.WebAPI.Shared.DocumentManagement.DocumentManager.AzureStorage;
using Tortara.Framework.Cryptography;
using Xunit;

namespace Solsalio.Tests
{
    public class Part021CryptographyTests
    {
        [Theory]
        [InlineData("secret")]
        [InlineData("")]
        [InlineData("a text longer than one sixteen-byte AES block")]
        public void AesStringsRoundTrip(string text)
        {
            string encrypted = CryptoService.EncryptStringAES(text);

            // The empty-string case is included too, so even empty text has to encrypt to a
            // non-empty result.
            Assert.NotEqual(text, encrypted);
            Assert.Equal(text, CryptoService.DecryptStringAES(encrypted));
        }

        [Fact]
        public void AesByteArraysRoundTrip()
        {
            byte[] data = Encoding.ASCII.GetBytes("scanned document bytes");

            byte[] encrypted = CryptoService.EncryptByteArrayAES(data);

            // The 22 input bytes must come out as whole 16-byte AES blocks, so the result cannot
            // be the raw data unpadded.
            Assert.Equal(0, encrypted.Length % 16);
            Assert.Equal(data, CryptoService.DecryptByteArrayAES(encrypted));
        }

        [Fact]
        public void StorageConnectionStringIsBuiltFromTheAesEncryptedRow()
        {
            var table = new DataTable();
            table.Columns.Add("azure_storage_account_id", typeof(int));
            table.Columns.Add("storage_account_key", typeof(string));
            table.Columns.Add("storage_account_name", typeof(string));
            table.Columns.Add("azure_storage_container_name", typeof(string));
            // The id column stays a plain int, while the key, name and container columns each hold
            // AES ciphertext, as FromDataRow expects to read them.
            table.Rows.Add(4, CryptoService.EncryptStringAES("a2V5"), CryptoService.EncryptStringAES("clinicdocs"), CryptoService.EncryptStringAES("scans"));

            AzureStorageAccountInfo info = AzureStorageAccountInfo.FromDataRow(table.Rows[0]);

            // The decrypted name and key end up in an https connection string, and the container
            // name is decrypted on its own.
            Assert.Equal("DefaultEndpointsProtocol=https;AccountName=clinicdocs;AccountKey=a2V5", info.ConnectionString);
            Assert.Equal("scans", info.ContainerName);
        }

        [Fact]
        public void TripleDesWithAGivenKeyRoundTrips()
        {
            // 24 ASCII characters give the 24-byte key size of three-key Triple DES.
            byte[] key = Encoding.ASCII.GetBytes("0123456789abcdefGHIJKLMN");

            string encrypted = CryptoService.Encrypt(key, "report-user");

            Assert.Equal("report-user", CryptoService.Decrypt(key, encrypted));
            // The second key is also 24 bytes, so the call is expected to throw because the key
            // differs, not because of its length.
            Assert.ThrowsAny<Exception>(() => CryptoService.Decrypt(Encoding.ASCII.GetBytes("ZYXWVUTSRQPONMLKJIHGFEDC"), encrypted));
        }
    }
}

/*
 * Holds one Azure storage account's name, key and container, decrypted from a database row, and
 * builds a connection string from them.
 */
using System;
using System.Data;
using Tortara.Framework.Cryptography;

namespace Tortara.Framework.WebAPI.Shared.DocumentManagement.DocumentManager.AzureStorage
{
    public class AzureStorageAccountInfo
    {
        public int ID { get; set; }
        public string StorageAccountName { get; set; }
        public string StorageAccountKey { get; set; }
        public string ContainerName { get; set; }
        /// <summary>
        /// Rebuilt on every read and not cached: for name A and key B it returns
        /// DefaultEndpointsProtocol=https;AccountName=A;AccountKey=B, and a null part shows as
        /// nothing after its equals sign.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return "DefaultEndpointsProtocol=https;" +
                       "AccountName=" + StorageAccountName +
                       ";AccountKey=" + StorageAccountKey;
            }
        }

        public AzureStorageAccountInfo() { }

        /// <summary>
        /// Only ID is converted directly; the key, name and container columns each pass through
        /// CryptoService.DecryptStringAES, and any conversion or decryption exception is rethrown
        /// unchanged.
        /// </summary>
        public static AzureStorageAccountInfo FromDataRow(DataRow row)
        {
            try
            {
                return new AzureStorageAccountInfo
                {
                    ID = Convert.ToInt32(row["azure_storage_account_id"]),
                    StorageAccountKey = CryptoService.DecryptStringAES(row["storage_account_key"].ToString()),
                    StorageAccountName = CryptoService.DecryptStringAES(row["storage_account_name"].ToString()),
                    ContainerName = CryptoService.DecryptStringAES(row["azure_storage_container_name"].ToString())
                };
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

/*
 * Turns a string into its MD5 digest, written as 32 uppercase hexadecimal characters.
 */
using System.Security.Cryptography;
using System.Text;

namespace Tortara.Framework.Client.Update.Shared
{
    public static class MD5Helper
    {
        public static string CreateMD5(string input)
        {
            // Use input string to calculate MD5 hash
            using (MD5 md5 = MD5.Create())
            {
                // ASCII encoding replaces each non-ASCII character with '?', so inputs that differ
                // only in such characters give the same hash.
                byte[] inputBytes = Encoding.ASCII.GetBytes(input);
                byte[] hashBytes = md5.ComputeHash(inputBytes);

                // Convert the byte array to hexadecimal string
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    // "X2" writes each byte as two uppercase, zero-padded hex digits, so 10
                    // becomes "0A"; the 16 digest bytes give 32 characters.
                    sb.Append(hashBytes[i].ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }
}

using System;
using System.Text;

namespace Tortara.Framework.WebAPI.Shared.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Encodes the text as base64.
        /// </summary>
        /// <param name="value">The text to encode.</param>
        /// <returns>A <see cref="string">base64 encoded string.</see></returns>
        public static string EncodeBase64(this string value)
        {
            try
            {
                return (value.Length > 0 ? System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(value)) : "");
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Decodes a base64 encoded string into a <see cref="string"/>
        /// </summary>
        /// <param name="value">The base64 encoded string.</param>
        /// <returns>A <see cref="string"/> representation of <paramref name="value"/></returns>
        public static string DecodeBase64(this string value)
        {
            try
            {
                return (value.Length > 0 ? System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(value)) : "");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}

/*
 * Stores a named resource value that can be kept base64-encoded internally. When IsBase64Encoded
 * is true, Value encodes on set and decodes on get. EncodedValue exposes the stored form as it is.
 * The flag is checked on every access, so it must be set before Value. If the flag changes
 * afterwards, reads either return the encoded text or try to decode plain text.
 */
using System;
using System.Text;

namespace Tortara.Framework.WebAPI.Shared.Classes.StaticResources
{
    public class StaticResource
    {
        public Guid Id { get; set; }
        public string Name { get; set; }

        private string _value;
        public string Value
        {
            get { return IsBase64Encoded ? Base64Decode(_value) : _value; }
            // With the flag on, setting "hi" stores "aGk=", which EncodedValue returns and Value
            // decodes back to "hi".
            set { _value = IsBase64Encoded ? Base64Encode(value) : value; }
        }
        public string ResourceType { get; set; }   
        public string Comment { get; set; }

        public string FeatureType { get; set; }
        public bool IsBase64Encoded { get; set; }

        public DateTime CreateDateTime { get; set; }

        public string EncodedValue
        {
            get { return _value; }
        }

        private static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }
        private static string Base64Decode(string encodedText)
        {
            // Text that is not valid base64 throws FormatException here.
            byte[] encodedDataAsBytes = System.Convert.FromBase64String(encodedText);
            return System.Text.Encoding.UTF8.GetString(encodedDataAsBytes);
        }

    }
}

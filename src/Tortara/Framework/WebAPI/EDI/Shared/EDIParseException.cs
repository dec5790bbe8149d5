/*
 * Exception for EDI parse errors that can carry a message, an inner exception, or a claim id and
 * service line id string.
 */
using System;

namespace Tortara.Framework.WebAPI.EDI.Shared
{
    public class EDIParseException : Exception
    {
        private string ClaimIdString { get; set; }
        private string ServiceLineIDString { get; set; }

        // Constructors
        public EDIParseException() : base() { }

        public EDIParseException(string message) : base(message) { }

        public EDIParseException(string message, System.Exception inner) : base(message, inner) { }

        /// <summary>
        /// Calls the base constructor without arguments, so Message is the default Exception text.
        /// </summary>
        public EDIParseException(string claimIdString, string serviceLineIdString)
        {
            this.ClaimIdString = claimIdString;
            this.ServiceLineIDString = serviceLineIdString;
        }
    }
}

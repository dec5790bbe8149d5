/*
 * A logon-failure exception that derives directly from BaseApplicationException, not from
 * TortaraException. It has none of the SQL, OS-version or call-stack fields and adds no data of
 * its own.
 */
using System;
using System.Runtime.Serialization;

/// <summary>
/// Summary description for TortaraLogonException.
/// </summary>
namespace Tortara.Framework.ExceptionManagement
{
	[Serializable]
	public class TortaraLogonException : BaseApplicationException
	{
        public TortaraLogonException() { }
        public TortaraLogonException(string message) : base(message) { }
        public TortaraLogonException(string message, System.Exception inner) : base(message, inner) { }

        /// <summary>
        /// Serialization is left entirely to the base class, since this type adds no fields.
        /// </summary>
        protected TortaraLogonException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}


    }
}

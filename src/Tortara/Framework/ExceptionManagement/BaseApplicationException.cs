/*
 * Serializable common base for the framework's application exceptions; its constructors hand the
 * message and inner exception on to ApplicationException unchanged and add no state.
 */
using System;
using System.Runtime.Serialization;

namespace Tortara.Framework.ExceptionManagement
{
    /// <summary>
    /// Base of the framework's application exceptions (TortaraException, TortaraLogonException).
    /// </summary>
    [Serializable]
    public class BaseApplicationException : ApplicationException
    {
        public BaseApplicationException() { }
        public BaseApplicationException(string message) : base(message) { }
        public BaseApplicationException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// Rebuilds the exception from serialized data, the pattern a Serializable exception type
        /// follows.
        /// </summary>
        protected BaseApplicationException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}

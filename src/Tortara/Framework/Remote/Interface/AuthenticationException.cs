using System;
using System.Runtime.Serialization;

namespace Tortara.Framework.Remote.Interface
{
    /// <summary>
    /// Raised when a log-on can't be made (no negotiation token, the directory server unavailable).
    /// Serializable like RemotePrincipal, so it can cross the remoting boundary.
    /// </summary>
    [Serializable()]
    public class AuthenticationException : Exception
    {
        public AuthenticationException(string message) : base(message)
        {
        }

        protected AuthenticationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

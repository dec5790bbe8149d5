using System;

namespace Tortara.Framework.Remote.Interface
{
    /// <summary>
    /// Raised when a log-on cannot be completed (no negotiation token from the server, the LDAP
    /// server unavailable); the message is the text shown to the user.
    /// </summary>
    public class AuthenticationException : Exception
    {
        public AuthenticationException(string message) : base(message) { }
    }
}

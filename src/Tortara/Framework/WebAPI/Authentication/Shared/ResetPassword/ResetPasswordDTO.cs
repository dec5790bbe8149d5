using System;

namespace Tortara.Framework.WebAPI.Authentication.Shared.ResetPassword
{
    /// <summary>
    /// The numeric values are the codes sent over the wire, so renumbering changes the meaning of
    /// existing results.
    /// </summary>
    public enum PasswordResetResultStatusCodes
    {
        /// <summary>
        /// Success, user is now logged in
        /// </summary>
        enuSuccess = 0,
        /// <summary>
        /// general system fail
        /// </summary>
        enuFail = 1,
        /// <summary>
        /// The token expired, or does not exist
        /// </summary>
        enuINVALIDTOKEN = 2
    }
    
    /// <summary>
    /// DataTransfer Object for Password Reset
    /// </summary>
    public class ResetPasswordDTO
    {
        /// <summary>
        /// Identifies the user whose password is reset, together with ResetToken.
        /// </summary>
        public int UserID { get; set; }
        public string ResetToken { get; set; }
        public string NewPassword { get; set; }
    }
}

using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Authentication.Shared.ResetPassword
{
    /// <summary>
    /// The numeric values may be stored or sent, so keep 0 and 1 fixed.
    /// </summary>
    public enum ResetTokenType
    {
        /// <summary>
        /// pass a token to the Network Connect login_test API method and it will send an email with the token to reset the password
        /// </summary>
        enuEmail = 0,
        /// <summary>
        /// pass a token to the Network Connect login_test API method and it will send an SMS message with the token to reset the password
        /// </summary>
        enuSMSMessage = 1
    }

    /// <summary>
    /// DataTransfer Object for Password ResetToken
    /// </summary>
    public class PasswordResetTokenEntry
    {
        public int ID { get; set; }
        public int UserID { get; set; }
        public DateTime TokenCreated { get; set; }
        public string Token { get; set; }
        public bool Expired { get; set; }


        /// <summary>
        /// Expects columns id, user_id, token_created, expired and token. A missing column throws
        /// ArgumentException. DBNull turns into an exception for the int, DateTime and bool fields,
        /// while token becomes an empty string.
        /// </summary>
        public static PasswordResetTokenEntry FromDataRow(DataRow row)
        {
            try
            {
                return new PasswordResetTokenEntry
                {
                    ID = Convert.ToInt32(row["id"]),
                    UserID = Convert.ToInt32(row["user_id"]),
                    TokenCreated = Convert.ToDateTime(row["token_created"]),
                    Expired = Convert.ToBoolean(row["expired"]),
                    Token = Convert.ToString(row["token"])
                };
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

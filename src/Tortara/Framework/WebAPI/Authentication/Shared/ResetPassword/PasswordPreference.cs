/*
 * Holds one password preference as a numeric ID and an integer value.
 */
namespace Tortara.Framework.WebAPI.Authentication.Shared.ResetPassword
{
    public class PasswordPreference
    {
        public int ID { get; set; }
        public int Value { get; set; }
    }
}

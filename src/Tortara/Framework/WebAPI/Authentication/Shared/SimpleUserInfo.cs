/*
 * Carries a user's numeric ID, display ID, email address and cell phone number.
 */
namespace Tortara.Framework.WebAPI.Authentication.Shared
{
    public class SimpleUserInfo
    {
        public int UserID { get; set; }
        public string DisplayID { get; set; }
        public string EmailAddress { get; set; }
        public string CellPhone { get; set; }
    }
}

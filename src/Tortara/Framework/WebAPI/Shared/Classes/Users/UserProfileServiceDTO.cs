/*
 * Pairs a user profile with a flag saying whether it is an update.
 */
namespace Tortara.Framework.WebAPI.Shared.Classes.Users
{
    public class UserProfileServiceDTO
    {
        public SolsalioUserProfile UserProfile { get; set; }
        public bool IsUpdate { get; set; }
    }
}

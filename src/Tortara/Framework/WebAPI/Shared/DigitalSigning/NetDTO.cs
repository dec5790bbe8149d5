/*
 * Carries a user id and a message string, with no behavior.
 */
namespace Tortara.Framework.WebAPI.Shared.DigitalSigning
{
    public class NetDTO
    {
        public NetDTO()
        {
        }

        public int UserId { get; set; }
        public string Message { get; set; }
    }
}

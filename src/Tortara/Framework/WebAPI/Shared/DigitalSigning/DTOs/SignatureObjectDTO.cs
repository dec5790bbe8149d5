/*
 * Pairs an original object id with a signature object as a settable data carrier with no behavior.
 */
namespace Tortara.Framework.WebAPI.Shared.DigitalSigning.DTOs
{
    public class SignatureObjectDTO
    {
        public SignatureObjectDTO() { }

        public int OriginalObjectID { get; set; }
        public SignatureObject SignatureObject { get; set; }
    }
}

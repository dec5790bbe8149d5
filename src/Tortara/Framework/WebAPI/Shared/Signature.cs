/*
 * Declares an empty internal class with no members.
 */
namespace Tortara.Framework.WebAPI.Shared
{
    class Signature
    {
    }
}

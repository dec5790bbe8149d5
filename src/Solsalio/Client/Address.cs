/*
 * Declares Address, which adds no members and inherits everything from BaseAddress.
 */
namespace Solsalio.Client
{
    public class Address : Tortara.Framework.Forms.BaseAddress
    {

    }
}

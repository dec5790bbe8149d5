/*
 * Contract to load, save or clear a client's or user's address; save and clear return an Address.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface IAddressMgr
    {
        Address GetClientOrUserAddress(int codeTableAddressType, int clientID, int addressType);
        Address SaveClientOrUserAddress(Address address);
        Address ClearAddress(Address address);
    }
}

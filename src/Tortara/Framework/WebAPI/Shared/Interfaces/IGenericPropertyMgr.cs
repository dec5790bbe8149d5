/*
 * Contract for generic property trees: read a root type, get an empty or filled tree, save a tree
 * and get SQL parameters back, delete a root, and list control types.
 */
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared.GenericScreens.DTOs;

namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface IGenericPropertyMgr
    {
        GenericRootType GetRootType(int RootTypeId);
        GenericPropertyTree GetEmptyPropertyTree(int RootTypeId);
        GenericPropertyTree GetPropertyTree(GenericPropertyDTO dto);
        NetSqlParameterCollection SavePropertyTree(GenericPropertyDTO dto);
        int DeleteRoot(int RootId, int RootTypeId, int UserId);
        GenericControlTypeCollection GetControlTypes();
    }
}

/*
 * Contract returning the users as a selection form collection.
 */
using Tortara.Framework.WebAPI.Core.Shared;

namespace Tortara.Framework.WebAPI.Shared
{
    public interface ISelectionFormCollection
    {
        SelectionFormCollection GetUsers();
    }
}

/*
 * Ordered list of ClientSetting items that adds no members to List.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Core.Shared
{
    public class ClientSettingsCollection : List<ClientSetting>
    {

    }
}

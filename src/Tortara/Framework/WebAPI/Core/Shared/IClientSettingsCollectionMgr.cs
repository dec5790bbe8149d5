/*
 * Declares how a workstation and user's client settings are read, either in full or for a grid,
 * and how one setting is saved or deleted.
 */
namespace Tortara.Framework.WebAPI.Core.Shared
{
    public interface IClientSettingsCollectionMgr
    {
        ClientSettingsCollection GetClientSettings(string workstationId, long userId, long? clientSettingID);

        ClientSettingsCollection GetClientSettingsForGrid(string workstationId, long userId);

        int SaveClientSetting(ClientSetting clientSetting);

        int DeleteClientSetting(ClientSetting clientSetting);
    }
}

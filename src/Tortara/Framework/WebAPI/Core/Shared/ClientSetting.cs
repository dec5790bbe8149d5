/*
 * Plain data holder for one client setting row: its id, type and level ids, data type and default
 * value, and the value stored for a workstation or user with the id of that value row. Every
 * member is an auto-property with no checks, so unset ints read 0 and unset strings read null.
 */
namespace Tortara.Framework.WebAPI.Core.Shared
{
    public class ClientSetting
    {
        public long ClientSettingId
        {
            get;
            set;
        }
        public string ClientSettingDescription
        {
            get;
            set;
        }
        public int TypeId
        {
            get;
            set;
        }

        public int LevelId
        {
            get;
            set;
        }

        public string DataType
        {
            get;
            set;
        }

        public string DefaultValue
        {
            get;
            set;
        }

        public string WorkstationId
        {
            get;
            set;
        }

        public int UserId
        {
            get;
            set;
        }

        public string SettingValue
        {
            get;
            set;
        }

        public string ClientSettingTypeDescription
        {
            get;
            set;
        }

        public int ClientSettingValueId
        {
            get;
            set;
        }

        public int ModifiedBy
        {
            get;
            set;
        }

    }
}

/*
 * Builds a SecurityGroupDTO from a data row whose id, active, is_admin and system columns must be
 * non-null, because Convert throws InvalidCastException on DBNull. A DBNull description becomes an
 * empty string, a DBNull saas_guid becomes null, and a saas_guid that is not a Guid string throws
 * FormatException.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Core.Shared.Security
{
    public class SecurityGroupDTO
    {
        public int id { get; set; }
        public bool system { get; set; }
        public bool active { get; set; }
        public bool is_admin { get; set; }
        public Guid? saas_guid { get; set; }
        public string description { get; set; }

        public static SecurityGroupDTO FromDataRow(DataRow dr)
        {
            try
            {
                return new SecurityGroupDTO
                {
                    id = Convert.ToInt32(dr["id"]),
                    active = Convert.ToBoolean(dr["active"]),
                    is_admin = Convert.ToBoolean(dr["is_admin"]),
                    system = Convert.ToBoolean(dr["system"]),
                    description = Convert.ToString(dr["description"]),
                    saas_guid = dr["saas_guid"] != DBNull.Value ? Guid.Parse(dr["saas_guid"].ToString()) : default(Guid?)
                };
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

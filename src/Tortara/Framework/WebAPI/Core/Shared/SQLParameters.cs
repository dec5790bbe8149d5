/*
 * Serializable bag of stored procedure parameter settings: name, SqlDbType, size, column name,
 * direction and value, all plain auto-properties starting at their types' defaults.
 */
using System;
using System.Data;

namespace  Tortara.Framework.WebAPI.Core.Shared
{
    /// <summary>
    /// SQLParameters holds the stored procedure
    /// parameter information.
    /// </summary>
    [Serializable]
    public class SQLParameters
    {
        public string parameterName { get; set; }
        public System.Data.SqlDbType parameterType { get; set; }
        public Int32 parameterSize { get; set; }
        public string columnName { get; set; }
        public System.Data.ParameterDirection parameterDirection { get; set; }
        public object paramValue { get; set; }
    }
}

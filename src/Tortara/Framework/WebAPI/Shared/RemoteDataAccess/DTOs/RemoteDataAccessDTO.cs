/*
 * Bundles what a stored procedure call needs: the procedure name, parameters in several
 * alternative shapes, a DataSet, whether to retrieve schema and an integer timeout override.
 */
using System.Data;
using System.Collections.Generic;

using Tortara.Framework.WebAPI.Core.Shared;

using Microsoft.Data.SqlClient;

namespace Tortara.Framework.WebAPI.Shared.RemoteDataAccess.DTOs
{
    public class RemoteDataAccessDTO
    {
        public DataSet DataSet { get; set; }
        public string StoredProcedure { get; set; }
        public List<SQLParameters> ArraySQLParameters { get; set; }
        public List<object> ArrayListParameters { get; set; }
        public object[] ParameterValues { get; set; }

        public bool RetrieveSchema { get; set; }
        public int TimeoutOverride { get; set; }

        public SqlParameter[] SqlParameters { get; set; }
    }
}

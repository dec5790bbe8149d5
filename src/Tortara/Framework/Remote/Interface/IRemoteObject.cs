/*
 * Declares the contract for reading and writing tabular data as DataSet objects, either through
 * default calls or through a named stored procedure. Stored-procedure overloads take their
 * arguments as a params object array, an ArrayList or, for output values, SqlParameter objects.
 * Output-parameter calls return a NetSqlParameterCollection rather than a DataSet.
 */
using Tortara.Framework.WebAPI.Core.Shared;
using System.Collections;
using System.Data;

namespace Tortara.Framework.Remote.Interface
{
    public interface IRemoteObject
    {
        DataSet GetData();

        DataSet GetData(int id);

        DataSet GetData(string search);

        DataSet GetData(string search, int pageNumber, int pageSize);

        DataSet GetData(string storedProcName, bool retrieveSchema);

        /// <summary>
        /// The params form lets callers list argument values inline after the retrieveSchema flag.
        /// </summary>
        DataSet GetData(string storedProcName, bool retrieveSchema, params object[] parameterValues);

        DataSet GetData(string storedProcName, bool retrieveSchema, ArrayList arrayParameters);

        NetSqlParameterCollection GetOutputParameterValues(string storedProcName, params object[] parameterValues);

        /// <summary>
        /// Unlike the overload above, this one takes a timeout first and typed SqlParameter objects
        /// instead of raw values.
        /// </summary>
        NetSqlParameterCollection GetOutputParameterValues(int timeoutOverride, string storedProcName, params Microsoft.Data.SqlClient.SqlParameter[] parameterValues);

        DataSet SaveData(DataSet dataSet);

        DataSet SaveData(string storedProcName, DataSet dataSet);

        DataSet SaveData(string storedProcName, DataSet dataSet, ArrayList arrayParameters);

        DataSet InsertData(DataSet dataSet);

        DataSet InsertData(string storedProcName, DataSet dataSet);

        DataSet InsertData(string storedProcName, DataSet dataSet, ArrayList arrayParameters);

        DataSet UpdateData(DataSet dataSet);

        DataSet UpdateData(string storedProcName, DataSet dataSet);

        DataSet UpdateData(string storedProcName, DataSet dataSet, ArrayList arrayParameters);

        DataSet DeleteData(DataSet dataSet);

        DataSet DeleteData(string storedProcName, DataSet dataSet);

        DataSet DeleteData(string storedProcName, DataSet dataSet, ArrayList arrayParameters);
    }
}

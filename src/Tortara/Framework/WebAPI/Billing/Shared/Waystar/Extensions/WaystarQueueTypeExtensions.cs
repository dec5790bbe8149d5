using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Tortara.Framework.WebAPI.Billing.Shared.Waystar.Extensions
{
    public static class WaystarQueueTypeExtensions
    {
        /// <summary>
        /// Gets the file extensions for a particular Waystar queue.
        /// </summary>
        /// <param name="wqType">The Waystar queue.</param>
        /// <param name="sqlStoredProcedure">The stored procedure to run.</param>
        /// <param name="parameters">The parameters to pass to the stored procedure.</param>
        /// <param name="sqlHelperFunction">The function responsible for executing the stored procedure.</param>
        /// <param name="resultHandler">The function responsible for parsing the result of the stored procedure result.</param>
        /// <returns>The file extensions for a particular Waystar queue.</returns>
        public static IEnumerable<string> GetFileExtensions(
            this WaystarQueueType wqType,
            string sqlStoredProcedure = default,
            IEnumerable<object> parameters = default,
            Func<string, IEnumerable<object>, DataSet> sqlHelperFunction = default,
            Func<WaystarQueueType, DataSet, IEnumerable<string>> resultHandler = default)
        {
            var isSqlEmpty = string.IsNullOrWhiteSpace(sqlStoredProcedure);
            var sqlHelperFunctionEmpty = sqlHelperFunction == default;

            // With neither a stored procedure nor a helper function, the built-in lists are used,
            // and a new array is returned on each call.
            if (isSqlEmpty && sqlHelperFunctionEmpty)
            {
                switch (wqType)
                {
                    case WaystarQueueType.Claims_Processed_835_837:
                        return new string[] { ".edi", ".835", ".837", ".txt" };
                    case WaystarQueueType.Claims_Status_277:
                        return new string[] { ".277" };
                    default:
                        // Any queue type without a built-in list ends up here.
                        throw new InvalidEnumArgumentException(nameof(wqType), Convert.ToInt32(wqType), typeof(WaystarQueueType));
                }
            }
            else if ((!isSqlEmpty && sqlHelperFunctionEmpty) || (isSqlEmpty && !sqlHelperFunctionEmpty))
            {
                // When only one of the two is supplied, both are dropped and the call re-enters
                // with defaults, which lands in the built-in branch above.
                return wqType.GetFileExtensions();
            }
            else if (resultHandler == default)
            {
                // Both are supplied, but there is nothing to parse the returned DataSet.
                throw new ArgumentNullException(
                    nameof(resultHandler),
                    "A result handler must be passed to parse the results of the SQL query.");
            }

            // parameters is passed through as given and may be null.
            var sqlResults = sqlHelperFunction(sqlStoredProcedure, parameters);
            var extensions = resultHandler(wqType, sqlResults);

            return extensions;
        }
    }
}

/*
 * Runs a caller-supplied stored procedure through a caller-supplied helper and returns the
 * full_name cell of the first row.
 */
using Tortara.Framework.WebAPI.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data;

namespace Tortara.Framework.WebAPI.Shared.PatientProfile.Extensions
{
	public static class PatientInfoExtensions
	{
		public static string GetCounselor(this PatientInfo patientInfo, string sqlStoredProcedure, IEnumerable<object> parameters, Func<string, IEnumerable<object>, DataSet> sqlHelperFunction)
		{
			// Blank procedure names and a null helper throw before the helper runs; parameters is
			// passed on unchecked.
			if (string.IsNullOrWhiteSpace(sqlStoredProcedure))
			{
				throw new ArgumentNullException("sqlStoredProcedure");
			}

			if (sqlHelperFunction == null)
			{
				throw new ArgumentNullException("sqlHelperFunction");
			}

			string result = string.Empty;
			DataSet dsResult = sqlHelperFunction.Invoke(sqlStoredProcedure, parameters);

			// With no dataset, table or row, the empty string is returned.
			if (dsResult != null  && dsResult.Tables.Any() && dsResult.FirstTable().Any())
			{
				result = dsResult.FirstTable().FirstRow().GetRowCellValue<string>("full_name");
			}

			return result;
		}
	}
}

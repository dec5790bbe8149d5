/*
 * Two helpers: one turns a DBNull cell into null, and the other turns null into an empty string.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Shared.UtilClasses
{
    public static class CommonExtensionMethods
    {
        public static object GetValueOrNull(this DataRow row, string column)
        {
            // A column name the row's table does not have throws ArgumentException.
            if (row[column] != DBNull.Value)
                return row[column];
            return null;
        }
        public static string ToStringOrEmpty(this object value)
        {
            // Chained as row.GetValueOrNull("c").ToStringOrEmpty(), a DBNull cell yields "".
            return (value ?? string.Empty).ToString();
        }
    }
}

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Core.Shared.Extensions
{
    #region Extenders

    /// <summary>
    /// an object that extend/overload the behaviors of the System.Data.DataTable class
    /// </summary>
    public static class DataObjectExtensions
    {
        #region fields

        /// <summary>
        /// Row count at or above which the row-collection AsEnumerable and the table-collection
        /// ForEach switch to parallel work when asked; the parallelThreshold argument of the
        /// table-collection ForEach is not consulted.
        /// </summary>
        private const int PARALLEL_THRESHOLD = 50;

        #endregion fields

        #region methods (static)

        #region AsEnumerable methods

        /// <summary>
        /// overloads the AsEnumerable method on a DataTableCollection object
        /// to leverage a re-usable object that implements the IEnumerable pattern
        /// </summary>
        /// <param name="tableCollection">the object to overload</param>
        /// <returns>IEnumerable of DataTable objects</returns>
        public static IEnumerable<DataTable> AsEnumerable(this DataTableCollection tableCollection)
        {
            if (tableCollection == null)
            {
                throw new System.ArgumentNullException("tableCollection");
            }

            // Capacity is preset to the table count so the list never grows while copying.
            List<DataTable> tables = new List<DataTable>(tableCollection.Count);

            foreach (DataTable table in tableCollection)
            {
                tables.Add(table);
            }

            // The read-only wrapper keeps callers from adding or removing tables in the returned
            // snapshot, though the tables themselves stay shared.
            return tables.AsReadOnly();
        }

        /// <summary>
        /// overloads the AsEnumerable method on a DataRowCollection object
        /// to leverage a re-usable object that implements the IEnumerable pattern
        /// </summary>
        /// <param name="rowCollection">the object to overload</param>
        /// <returns>IEnumerable of DataRow objects</returns>
        public static IEnumerable<DataRow> AsEnumerable(this DataRowCollection rowCollection, bool enableParallelProcessing = false)
        {
            if (rowCollection == null)
            {
                throw new ArgumentNullException("rowCollection");
            }

            // A ConcurrentBag is used because the parallel branch adds from many threads at once;
            // its enumeration order is not the row order, so callers must not rely on row
            // positions in the result, even on the sequential path.
            ConcurrentBag<DataRow> rows = new ConcurrentBag<DataRow>();
            // Caps worker threads at the processor count.
            ParallelOptions parallelOptions = new ParallelOptions() { MaxDegreeOfParallelism = Environment.ProcessorCount };

            // Parallel copying is used only when the caller asks for it and there are at least 50
            // rows; below that the sequential loop is used.
            if ((rowCollection.Count >= PARALLEL_THRESHOLD) && enableParallelProcessing)
            {
                // Parallel.For blocks until every index is added, so the bag is complete before it
                // is returned.
                bool bRet = Parallel.For(0, rowCollection.Count, parallelOptions, (index) =>
                {
                    rows.Add(rowCollection[index]);
                }).IsCompleted;
            }
            else
            {
                foreach (DataRow row in rowCollection)
                {
                    rows.Add(row);
                };
            }

            // The bag itself is returned, so each enumeration takes a snapshot of the rows
            // gathered here.
            return rows;
        }

        #endregion AsEnumerable methods

        #region ForEach methods

        /// <summary>
        /// overloads the ForEach method to support parallel processing
        /// on a DataTableCollection object
        /// </summary>
        /// <param name="tableCollection">the object to overload</param>
        /// <param name="row">the row to process</param>
        /// <param name="enableParallelProcessing">
        /// whether or not to enable parallel processing
        /// </param>
        /// <param name="parallelThreshold">
        /// the number of iterations to start with parallel processing (default 50)
        /// </param>
        /// <param name="tableIndex">
        /// Optional paramerter for specific table in a DataSet
        /// </param>
        public static void ForEach(this DataTableCollection tableCollection, Action<DataRow> row, bool enableParallelProcessing = false, int parallelThreshold = PARALLEL_THRESHOLD, int? tableIndex = 0)
        {
            if (tableCollection == null)
            {
                throw new System.ArgumentNullException("tableCollection");
            }

            if (row == null)
            {
                throw new System.ArgumentNullException("row");
            }

            // A null tableIndex means every table; a negative one is rejected here, while an index
            // past the last table fails when the collection is indexed below.
            if ((tableIndex != null) && (tableIndex < 0))
            {
                throw new System.ArgumentOutOfRangeException("tableIndex");
            }

            // Default tableIndex is 0, so only the first table is processed unless the caller
            // passes null explicitly.
            var tables = (tableIndex != null) ?
                new List<DataTable>(new DataTable[] { tableCollection[(int)tableIndex] }) :
                new List<DataTable>(tableCollection.AsEnumerable());

            DataRow[] rows = null;

            foreach (var table in tables)
            {
                // Select() with no filter returns the rows as an array, so the callback works on a
                // fixed set even if the table changes.
                rows = table.Select();

                // This compares against the fixed threshold of 50, not the parallelThreshold
                // argument.
                if ((rows.Length >= PARALLEL_THRESHOLD) && enableParallelProcessing)
                {
                    // In the parallel branch the callback runs on several threads at once and in
                    // no set order, so it must be able to run concurrently.
                    bool bRet = Parallel.ForEach(rows, row).IsCompleted;
                }
                else
                {
                    for (int i = 0; i < rows.Length; i++)
                    {
                        row.Invoke(rows[i]);
                    }
                }
            }
        }

        /// <summary>
        /// overloads the ForEach method to support parallel processing
        /// on a DataRowCollection object
        /// </summary>
        /// <param name="rowCollection">the object to overload</param>
        /// <param name="row">the row to process</param>
        /// <param name="enableParallelProcessing">
        /// whether or not to enable parallel processing
        /// </param>
        /// <param name="parallelThreshold">
        /// the number of iterations to start with parallel processing (default 50)
        /// </param>
        public static void ForEach(this DataRowCollection rowCollection, Action<DataRow> row, bool enableParallelProcessing = false, int parallelThreshold = PARALLEL_THRESHOLD)
        {
            if (rowCollection == null)
            {
                throw new ArgumentNullException("rowCollection");
            }

            if (row == null)
            {
                throw new ArgumentNullException("row");
            }

            ParallelOptions parallelOptions = new ParallelOptions() { MaxDegreeOfParallelism = Environment.ProcessorCount };

            // Unlike the table overload, this one honours the caller's parallelThreshold, so for
            // example 100 rows with a threshold of 100 run in parallel.
            if ((rowCollection.Count >= parallelThreshold) && enableParallelProcessing)
            {
                // Indexing the live collection from several threads relies on no rows being added
                // or removed while this runs.
                bool bRet = Parallel.For(0, rowCollection.Count, parallelOptions, (index) =>
                {
                    row(rowCollection[index]);
                }).IsCompleted;
            }
            else
            {
                foreach (DataRow r in rowCollection)
                {
                    row(r);
                }
            }
        }

        #endregion ForEach methods

        #region First methods

        /// <summary>
        /// returns the first datatable in a query
        /// </summary>
        /// <param name="dataSet">the object to overload</param>
        public static DataTable FirstTable(this DataSet dataSet)
        {
            // Any returns false for a null DataSet or one with no tables, so both cases yield null
            // instead of throwing.
            if (!dataSet.Any())
            {
                return null;
            }

            return dataSet.Tables[0];
        }

        /// <summary>
        /// returns the last datatable in a query
        /// </summary>
        /// <param name="dataSet">the object to overload</param>
        public static DataTable LastTable(this DataSet dataSet)
        {
            if (!dataSet.Any())
            {
                return null;
            }

            // Count minus one is the last index; with three tables this returns Tables[2].
            return dataSet.Tables[dataSet.Tables.Count - 1];
        }

        /// <summary>
        /// overloads the FirstRow method on a System.Data.DataTable object
        /// </summary>
        /// <param name="dataTable">the object to overload</param>
        /// <returns>
        ///     The first row as an 
        ///     <see cref="System.Data.DataRow"/> 
        ///     object from this 
        ///     <see cref="System.Data.DataTable"/> 
        ///     instance
        /// </returns>
        public static DataRow FirstRow(this DataTable dataTable)
        {
            // Returns null both for a null table and for a table with no rows.
            if ((dataTable == null) || (!dataTable.Any()))
            {
                return null;
            }

            return dataTable.Rows[0];
        }

        #endregion First methods

        #region Any methods

        /// <summary>
        /// overloads the Any method on a DataRowCollection object to verify whether
        /// any rows exist within this collection
        /// </summary>
        /// <param name="dataRowCollection">the object to overload</param>
        /// <returns>true or false</returns>
        public static bool Any(this DataRowCollection dataRowCollection)
        {
            if ((dataRowCollection == null) || (dataRowCollection.Count == 0))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// overloads the Any method on a DataSet object to verify whether
        /// any tables exist within this collection
        /// </summary>
        /// <param name="dataSet">the object to overload</param>
        /// <returns>true or false</returns>
        public static bool Any(this DataSet dataSet)
        {
            // Checks only for tables; a DataSet whose tables hold no rows still counts as having
            // any.
            if ((dataSet == null) || (!dataSet.Tables.Any()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// overloads the Any method on a DataTableCollection object to verify whether
        /// any tables exist within this collection
        /// </summary>
        /// <param name="dataTableCollection">the object to overload</param>
        /// <returns>true or false</returns>
        public static bool Any(this DataTableCollection dataTableCollection)
        {
            if ((dataTableCollection == null) || (dataTableCollection.Count == 0))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// overloads the Any method on a DataTable object
        /// to verify whether any rows exist within this table
        /// </summary>
        /// <param name="dataTable">the object to overload</param>
        /// <returns>true or false</returns>
        public static bool Any(this DataTable dataTable)
        {
            if ((dataTable == null) || (dataTable.Rows.Count == 0))
            {
                return false;
            }

            return true;
        }

        #endregion Any methods

        #region GetRowCellValue methods

        /// <summary>
        /// gets the value from DataRow cell as a bye[]
        /// </summary>
        /// <param name="dataRow"></param>
        /// <param name="columnName"></param>
        /// <param name="throwIfColumnDoesNotExist"></param>
        /// <returns>byte[] from the cell</returns>
        public static byte[] GetRowCellBinaryValue
        (
            this DataRow dataRow,
            string columnName,
            bool throwIfColumnDoesNotExist = false
        )
        {
            if (dataRow == null)
            {
                throw new ArgumentNullException("dataRow");
            }

            if (String.IsNullOrWhiteSpace(columnName))
            {
                throw new ArgumentNullException("columnName");
            }

            byte[] result = null;

            try
            {
                // A missing column makes the indexer throw ArgumentException, which is swallowed
                // unless throwIfColumnDoesNotExist is set, leaving the result null. A DBNull cell
                // also leaves the result null.
                if (dataRow[columnName] != System.DBNull.Value)
                {
                    result = (byte[])dataRow[columnName];
                }
            }
            catch (System.ArgumentException x)
            {
                if (throwIfColumnDoesNotExist)
                {
                    // Rethrowing with throw x resets the stack trace to this method.
                    throw x;
                }
            }

            return result;
        }

        /// <summary>
        /// overloads the GetRowCellValue method on a DataRow object
        /// using nullable types
        /// </summary>
        /// <typeparam name="T">NULLABLE integral type</typeparam>
        /// <param name="dataRow">the object to overload</param>
        /// <param name="columnName">the column to evaluate</param>
        /// <param name="throwIfColumnDoesNotExist">
        /// whether or not the method should throw an exception  if the
        /// specified column name does not exist within the DataRow
        /// </param>
        /// <returns>the cell value, or null if the cell is null</returns>
        public static T? GetRowCellNullableValue<T>(this DataRow dataRow, string columnName, bool throwIfColumnDoesNotExist = false)
            where T : struct
        {
            if (dataRow == null)
            {
                throw new ArgumentNullException("dataRow");
            }

            // T must be in the supported type list. Because T is constrained to struct, it is
            // always a non-nullable type here, so string and the Nullable entries can never match.
            if (GetPrimitiveTypes().Contains(typeof(T)) == false)
            {
                throw new ArgumentException("Type parameter must be a primitive type.", "T");
            }

            if (String.IsNullOrWhiteSpace(columnName))
            {
                throw new ArgumentNullException("columnName");
            }

            T? result = null;

            try
            {
                // DBNull cells fall through and return null; no conversion is attempted.
                if (dataRow[columnName] != System.DBNull.Value)
                {
                    // For a non-nullable T, GetUnderlyingType returns null, so this branch always
                    // runs and the non-nullable reader does the conversion; the branches below are
                    // reached only when this test is false.
                    if (((Nullable.GetUnderlyingType(typeof(T)) == null)) || (typeof(T).Equals(typeof(string))))
                    {
                        result = GetRowCellValue<T>(dataRow, columnName, throwIfColumnDoesNotExist: throwIfColumnDoesNotExist);
                    }
                    else if (

                        (Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(Nullable<byte>)))
                    )
                    {
                        result = (T)Convert.ChangeType(Convert.ToByte(dataRow[columnName]), typeof(T));
                    }
                    else if (

                        (Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(Nullable<sbyte>)))
                    )
                    {
                        result = (T)Convert.ChangeType(Convert.ToSByte(dataRow[columnName]), typeof(T));
                    }
                    else if (

                        (Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(Nullable<ushort>)))
                    )
                    {
                        result = (T)Convert.ChangeType(Convert.ToUInt16(dataRow[columnName]), typeof(T));
                    }
                    else if (

                        (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(Nullable<short>))))
                    )
                    {
                        result = (T)Convert.ChangeType(Convert.ToInt16(dataRow[columnName]), typeof(T));
                    }
                    else if (

                        (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(Nullable<uint>))))
                    )
                    {
                        result = (T)Convert.ChangeType(Convert.ToUInt32(dataRow[columnName]), typeof(T));
                    }
                    else if (

                        (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(Nullable<int>))))
                    )
                    {
                        result = (T)Convert.ChangeType(Convert.ToInt32(dataRow[columnName]), typeof(T));
                    }
                    else if (

                        (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(Nullable<ulong>))))
                    )
                    {
                        result = (T)Convert.ChangeType(Convert.ToUInt64(dataRow[columnName]), typeof(T));
                    }
                    else if (

                        (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(Nullable<long>))))
                    )
                    {
                        result = (T)Convert.ChangeType(Convert.ToInt64(dataRow[columnName]), typeof(T));
                    }
                    else if (

                        (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(Nullable<decimal>))))
                    )
                    {
                        result = (T)Convert.ChangeType(Convert.ToDecimal(dataRow[columnName]), typeof(T));
                    }
                    else if (

                        (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(Nullable<float>))))
                    )
                    {
                        result = (T)Convert.ChangeType(Convert.ToSingle(dataRow[columnName]), typeof(T));
                    }
                    else if (

                        (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(Nullable<double>))))
                    )
                    {
                        result = (T)Convert.ChangeType(Convert.ToDouble(dataRow[columnName]), typeof(T));
                    }
                    else if (

                        (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(Nullable<DateTime>))))
                    )
                    {
                        result = (T)Convert.ChangeType(Convert.ToDateTime(dataRow[columnName]), typeof(T));
                    }
                    else if (

                        (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(Nullable<bool>))))
                    )
                    {
                        result = (T)Convert.ChangeType(Convert.ToBoolean(dataRow[columnName]), typeof(T));
                    }
                    else if (

                        (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(Nullable<TimeSpan>)))
                        && (!string.IsNullOrWhiteSpace(GetRowCellValue(dataRow, columnName, default(string), throwIfColumnDoesNotExist: throwIfColumnDoesNotExist))))
                    )
                    {
                        result = (T)(object)GetRowCellValue(dataRow, columnName, default(TimeSpan), throwIfColumnDoesNotExist: throwIfColumnDoesNotExist);
                    }
                    else if (

                        (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(Nullable<Guid>)))
                        && (!string.IsNullOrWhiteSpace(GetRowCellValue(dataRow, columnName, default(string), throwIfColumnDoesNotExist: throwIfColumnDoesNotExist))))
                    )
                    {
                        result = (T)(object)GetRowCellValue(dataRow, columnName, default(Guid), throwIfColumnDoesNotExist: throwIfColumnDoesNotExist);
                    }
                }
            }
            catch (System.ArgumentException x)
            {
                if (throwIfColumnDoesNotExist)
                {
                    throw x;
                }
            }

            return result;
        }

        /// <summary>
        /// overloads the GetRowCellValue method on a DataRow object
        /// </summary>
        /// <typeparam name="T">integral type</typeparam>
        /// <param name="dataRow">the object to overload</param>
        /// <param name="columnName">the column to evaluate</param>
        /// <param name="valueIfNull">
        /// the value to return if the cell is null
        /// </param>
        /// <param name="throwIfColumnDoesNotExist">
        /// whether or not the method should throw an exception  if the
        /// specified column name does not exist within the DataRow
        /// </param>
        /// <returns>
        /// the converted cell value, or valueIfNull if the cell is null
        /// </returns>
        public static T GetRowCellValue<T>(this DataRow dataRow, string columnName, T valueIfNull = default(T), bool throwIfColumnDoesNotExist = false)
        {
            if (dataRow == null)
            {
                throw new ArgumentNullException("dataRow");
            }

            // Restricts T to the types the branches below know how to convert; any other T throws
            // before the row is read.
            if (GetPrimitiveTypes().Contains(typeof(T)) == false)
            {
                throw new ArgumentException("Type parameter must be a primitive type.", "T");
            }

            if (String.IsNullOrWhiteSpace(columnName))
            {
                throw new ArgumentNullException("columnName");
            }

            // If no branch matches or an exception is swallowed, the caller gets default(T) rather
            // than valueIfNull.
            T result = default(T);

            try
            {
                // Only DBNull maps to valueIfNull; an empty string is still passed on to
                // conversion.
                if (dataRow[columnName] == System.DBNull.Value)
                {
                    result = valueIfNull;
                }
                else if (typeof(T).Equals(typeof(byte)))
                {
                    // Convert.ToX does the real coercion, for example a long cell holding 5
                    // becomes byte 5, and a value out of range throws OverflowException, which is
                    // not caught here. ChangeType then boxes the result as T for the cast.
                    result = (T)Convert.ChangeType(Convert.ToByte(dataRow[columnName]), typeof(T));
                }
                else if (typeof(T).Equals(typeof(sbyte)))
                {
                    result = (T)Convert.ChangeType(Convert.ToSByte(dataRow[columnName]), typeof(T));
                }
                else if (typeof(T).Equals(typeof(ushort)))
                {
                    result = (T)Convert.ChangeType(Convert.ToUInt16(dataRow[columnName]), typeof(T));
                }
                else if (typeof(T).Equals(typeof(short)))
                {
                    result = (T)Convert.ChangeType(Convert.ToInt16(dataRow[columnName]), typeof(T));
                }
                else if (typeof(T).Equals(typeof(uint)))
                {
                    result = (T)Convert.ChangeType(Convert.ToUInt32(dataRow[columnName]), typeof(T));
                }
                else if (typeof(T).Equals(typeof(int)))
                {
                    result = (T)Convert.ChangeType(Convert.ToInt32(dataRow[columnName]), typeof(T));
                }
                else if (typeof(T).Equals(typeof(ulong)))
                {
                    result = (T)Convert.ChangeType(Convert.ToUInt64(dataRow[columnName]), typeof(T));
                }
                else if (typeof(T).Equals(typeof(long)))
                {
                    result = (T)Convert.ChangeType(Convert.ToInt64(dataRow[columnName]), typeof(T));
                }
                else if (typeof(T).Equals(typeof(decimal)))
                {
                    result = (T)Convert.ChangeType(Convert.ToDecimal(dataRow[columnName]), typeof(T));
                }
                else if (typeof(T).Equals(typeof(float)))
                {
                    result = (T)Convert.ChangeType(Convert.ToSingle(dataRow[columnName]), typeof(T));
                }
                else if (typeof(T).Equals(typeof(double)))
                {
                    result = (T)Convert.ChangeType(Convert.ToDouble(dataRow[columnName]), typeof(T));
                }
                else if (typeof(T).Equals(typeof(string)))
                {
                    result = (T)Convert.ChangeType(Convert.ToString(dataRow[columnName]), typeof(T));
                }
                else if (typeof(T).Equals(typeof(DateTime)))
                {
                    result = (T)Convert.ChangeType(Convert.ToDateTime(dataRow[columnName]), typeof(T));
                }
                else if (typeof(T).Equals(typeof(Guid)))
                {
                    // The cell is read back as a string with the empty Guid's text as the null
                    // fallback, then parsed.
                    result = ((T)(object)Guid.Parse(GetRowCellValue(dataRow, columnName, Guid.Empty.ToString(), throwIfColumnDoesNotExist: throwIfColumnDoesNotExist)));
                }
                else if (typeof(T).Equals(typeof(bool)))
                {
                    result = (T)Convert.ChangeType(Convert.ToBoolean(dataRow[columnName]), typeof(T));
                }
                else if (typeof(T).Equals(typeof(TimeSpan)))
                {
                    // The cell is parsed from its text form, so a stored string such as "01:30:00"
                    // gives 1 hour 30 minutes.
                    result = ((T)(object)TimeSpan.Parse(Convert.ToString(dataRow[columnName])));
                }
                else if (Nullable.GetUnderlyingType(typeof(T)) != null)
                {
                    // Nullable types are converted to their underlying type and boxed as T.
                    Type underlyingType = Nullable.GetUnderlyingType(typeof(T));
                    object value = dataRow[columnName];

                    if (underlyingType.Equals(typeof(Guid)))
                    {
                        result = (T)(object)Guid.Parse(Convert.ToString(value));
                    }
                    else if (underlyingType.Equals(typeof(TimeSpan)))
                    {
                        result = (T)(object)TimeSpan.Parse(Convert.ToString(value));
                    }
                    else
                    {
                        result = (T)Convert.ChangeType(value, underlyingType);
                    }
                }
            }
            catch (System.ArgumentException x)
            {
                // Besides a missing column, this also swallows FormatException from the Guid and
                // TimeSpan parsing, because it derives from ArgumentException.
                if (throwIfColumnDoesNotExist)
                {
                    throw x;
                }
            }

            return result;
        }

        #endregion GetRowCellValue methods

        #region miscellaneous methods

        /// <summary>
        /// overloads the ToParameterString method  to return a valid
        /// SQL Server stored procedure parameter name
        /// </summary>
        /// <param name="input">the strng to evaluate/format</param>
        /// <returns>a formatted string</returns>
        public static string ToParameterString(this string input)
        {
            if (String.IsNullOrWhiteSpace(input))
            {
                throw new ArgumentNullException("input");
            }

            // The input is trimmed before checking for the prefix, so " Id " becomes "@Id", and
            // "@Id" is left as it is.
            input = input.Trim();

            if (!input.StartsWith("@"))
            {
                input = string.Concat("@", input);
            }

            return input;
        }

        /// <summary>
        /// checks whether the table of a DataRow contains the specified column
        /// </summary>
        /// <param name="dataRow">the DataRow whose table is checked for the column name</param>
        /// <param name="columnName">string as input</param>
        /// <returns>bool</returns>
        public static bool HasColumn(this DataRow dataRow, string columnName)
        {
            if (dataRow == null)
            {
                throw new ArgumentNullException("dataRow");
            }

            if (string.IsNullOrWhiteSpace(columnName))
            {
                throw new ArgumentNullException("columnName");
            }

            // Matching follows DataColumnCollection.Contains, which ignores case.
            return dataRow.Table.Columns.Contains(columnName);
        }

        #endregion miscellaneous methods

        #region helper methods

        /// <summary>
        /// The supported type list for the generic readers. A new array is built on each call, so
        /// every GetRowCellValue call allocates one.
        /// </summary>
        private static IEnumerable<System.Type> GetPrimitiveTypes()
        {
            return new System.Type[]
            { 
                typeof(byte),
                typeof(sbyte),
                typeof(ushort),
                typeof(short),
                typeof(uint),
                typeof(int),
                typeof(ulong),
                typeof(long),
                typeof(decimal),
                typeof(float),
                typeof(double),
                typeof(string),
                typeof(DateTime),
                typeof(Guid),
                typeof(Nullable<byte>),
                typeof(Nullable<sbyte>),
                typeof(Nullable<ushort>),
                typeof(Nullable<short>),
                typeof(Nullable<uint>),
                typeof(Nullable<int>),
                typeof(Nullable<ulong>),
                typeof(Nullable<long>),
                typeof(Nullable<decimal>),
                typeof(Nullable<float>),
                typeof(Nullable<double>),
                typeof(Nullable<DateTime>),
                typeof(Nullable<Guid>),
                typeof(bool),
                typeof(Nullable<bool>),
                typeof(TimeSpan),
                typeof(Nullable<TimeSpan>)
            };
        }
        #endregion

        #endregion methods (static)
    }

    #endregion Extenders
}

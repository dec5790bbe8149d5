/*
 * Helpers for Xceed grid code: adding columns, rebinding a GridControl to a DataTable, keeping a
 * grid's selected row in step with a CurrencyManager, converting grid rows to an Xceed DataRow or
 * a detached System.Data row, and reading typed cell values. UpdateSelectedRow takes the manager
 * that GetCurrencyManager looks up from the grid's current DataSource and DataMember, so that
 * lookup has to follow any rebinding. The two typed readers share GetPrimitiveTypes as their
 * allow-list, and the nullable reader hands its non-null cases to GetRowCellValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xceed.Grid;
using DataRow = Xceed.Grid.DataRow;

namespace Tortara.Framework.Controls.Extensions
{
    public static class NGridExtensions
    {
        #region [ NGrid ]

        /// <summary>
        /// Both arguments are checked before any column is added. Columns go in enumeration order,
        /// and if an Add throws partway through, the columns already added stay in the grid.
        /// </summary>
        public static void AddColumns(this GridControl grid, IEnumerable<Column> columns)
        {
            if (grid == null)
            {
                throw new ArgumentNullException(nameof(grid));
            }

            if (columns == null)
            {
                throw new ArgumentNullException(nameof(columns));
            }

            foreach (var column in columns)
            {
                grid.Columns.Add(column);
            }
        }

        /// <summary>
        /// A null grid is ignored silently. tableToBind may be null, which leaves the grid cleared
        /// with no data source.
        /// </summary>
        public static void ResetDataBinding(this GridControl grid, DataTable tableToBind)
        {
            if (grid != null)
            {
                grid.Clear();
                // Setting DataSource to null before the final assignment makes that assignment a
                // change even when tableToBind is the table already bound.
                grid.DataSource = null;
                grid.DataBindings.Clear();
                grid.DataSource = tableToBind;
            }
        }

        /// <summary>
        /// Returns null when either argument is null or when the binding manager found is not a
        /// CurrencyManager.
        /// </summary>
        public static CurrencyManager GetCurrencyManager(this ContainerControl control, GridControl gridControl)
        {
            CurrencyManager currencyManager = null;

            if (control != null && gridControl != null)
            {
                // BindingContext hands out one manager per (data source, data member) pair, so the
                // key must match how the grid was bound for the result to track the same list
                // position as the grid.
                currencyManager = control.BindingContext[gridControl.DataSource, gridControl.DataMember] as CurrencyManager;
            }

            return currencyManager;
        }

        /// <summary>
        /// The currencyManager check runs first, so a null manager throws even when grid is null; a
        /// null grid is otherwise a no-op.
        /// </summary>
        public static void UpdateSelectedRow(this GridControl grid, CurrencyManager currencyManager, bool clearExistingSelectedRows = true)
        {
            if (currencyManager == null)
            {
                throw new ArgumentNullException(nameof(currencyManager));
            }

            if (grid != null)
            {
                // Clearing happens before the bounds check, so with the default true, an
                // out-of-range position still leaves the grid with nothing selected.
                if (clearExistingSelectedRows)
                {
                    grid.SelectedRows.Clear();
                }

                // Position is used directly as an index into grid.DataRows. With 3 data rows,
                // position 2 selects the last row, while position 3 or -1 (an empty list) selects
                // nothing.
                if (currencyManager.Position >= 0 && grid.DataRows.Count > 0 && currencyManager.Position < grid.DataRows.Count)
                {
                    grid.SelectedRows.Add((Row)grid.DataRows[currencyManager.Position]);
                }
            }
        }

        /// <summary>
        /// Copies the cells of a CellRow into a new row of a new DataTable built just for it. The
        /// row comes from NewRow and is not added to the table's Rows. Returns null when row is not
        /// a CellRow or has no cells.
        /// </summary>
        public static System.Data.DataRow ToDataTableRow(this Row row)
        {
            var table = new DataTable();
            System.Data.DataRow tableRow = null;
            DataColumn column = null;
            Type dataType = null;
            var dataRow = row as CellRow;

            if (dataRow != null && dataRow.Cells.Count > 0)
            {
                for (var i = 0; i < dataRow.Cells.Count; i++)
                {
                    column = new DataColumn();
                    column.ColumnName = dataRow.Cells[i].FieldName;

                    // Each column's type comes from its cell's current runtime value. For example,
                    // cells Id = 5 and Name = DBNull give columns Id of Int32 and Name of Object,
                    // and then the row holds [5, DBNull].
                    dataType = dataRow.Cells[i].Value != null ? dataRow.Cells[i].Value.GetType() : typeof(object);

                    if (dataType.Equals(typeof(System.DBNull)))
                    {
                        dataType = typeof(object);
                    }

                    column.DataType = dataType;

                    // DataColumnCollection rejects duplicate column names, so two cells with the
                    // same FieldName make this Add throw.
                    table.Columns.Add(column);
                }

                tableRow = table.NewRow();

                // Values are set by position, which matches the column order built in the first
                // loop.
                for (var i = 0; i < dataRow.Cells.Count; i++)
                {
                    tableRow[i] = dataRow.Cells[i].Value;
                }
            }

            return tableRow;
        }

        /// <summary>
        /// Returns null for a null grid or an empty selection; otherwise returns the first entry in
        /// SelectedRows order.
        /// </summary>
        public static Row GetFirstSelectedRow(this NGrid grid)
        {
            if (grid == null || grid.SelectedRows.Count <= 0)
            {
                return null;
            }

            return grid.SelectedRows[0];
        }

        #endregion [ NGrid ]

        #region [ DataRow ]

        /// <summary>
        /// DataRow here is the Xceed.Grid type from the alias. The cast gives null when row is null
        /// or is some other kind of Row.
        /// </summary>
        public static DataRow ToDataRow(this Row row)
        {
            DataRow dataRow = row as DataRow;

            return dataRow;
        }

        /// <summary>
        /// Gets the value of a cell in a DataTable row. Currently supports only primitive value types,
        /// such as string, numeric, date and bool.
        /// </summary>
        /// <typeparam name="T">The type of the cell value</typeparam>
        /// <param name="dataRow">The row containing the cel with the desired value</param>
        /// <param name="columnName">Name of the column containing the cell with the desired value</param>
        /// <param name="valueIfNull">The value to return if the cell has no value</param>
        /// <param name="throwIfColumnDoesNotExist">Value indicating whether to throw an exception if the specified column does not exist</param>
        /// <returns>Value of the specified cell (or valueIfNull if the cell value is null, or the default of type T if the column name does not exist)</returns>
        public static T GetRowCellValue<T>(this DataRow dataRow, string columnName, T valueIfNull = default(T),
                                           bool throwIfColumnDoesNotExist = false)
        {
            if (dataRow == null)
            {
                throw new ArgumentNullException(nameof(dataRow));
            }

            // Rejects T outside the GetPrimitiveTypes list before any cell is read, so for example
            // T = char throws here even for a valid column.
            if (!GetPrimitiveTypes().Contains(typeof(T)))
            {
                throw new ArgumentException($"Type parameter must be a primitive type.", nameof(T));
            }

            if (string.IsNullOrWhiteSpace(columnName))
            {
                throw new ArgumentNullException(nameof(columnName));
            }

            T value = default(T);

            try
            {
                // Only DBNull selects valueIfNull. A plain null value goes through the Convert
                // branches instead and comes back as the type's zero value, for example 0 for int
                // or an empty string for string.
                if (dataRow.Cells[columnName].Value == System.DBNull.Value)
                {
                    value = valueIfNull;
                }
                else if (typeof(T).Equals(typeof(byte)))
                {
                    // Each fixed-type branch converts with the matching Convert method, so a cell
                    // holding 42L read as int gives 42. A value out of range, such as 300 read as
                    // byte, throws OverflowException, which the ArgumentException catch below does
                    // not handle.
                    value = (T)Convert.ChangeType(Convert.ToByte(dataRow.Cells[columnName].Value), typeof(T));
                }
                else if (typeof(T).Equals(typeof(sbyte)))
                {
                    value = (T)Convert.ChangeType(Convert.ToSByte(dataRow.Cells[columnName].Value), typeof(T));
                }
                else if (typeof(T).Equals(typeof(ushort)))
                {
                    value = (T)Convert.ChangeType(Convert.ToUInt16(dataRow.Cells[columnName].Value), typeof(T));
                }
                else if (typeof(T).Equals(typeof(short)))
                {
                    value = (T)Convert.ChangeType(Convert.ToInt16(dataRow.Cells[columnName].Value), typeof(T));
                }
                else if (typeof(T).Equals(typeof(uint)))
                {
                    value = (T)Convert.ChangeType(Convert.ToUInt32(dataRow.Cells[columnName].Value), typeof(T));
                }
                else if (typeof(T).Equals(typeof(int)))
                {
                    value = (T)Convert.ChangeType(Convert.ToInt32(dataRow.Cells[columnName].Value), typeof(T));
                }
                else if (typeof(T).Equals(typeof(ulong)))
                {
                    value = (T)Convert.ChangeType(Convert.ToUInt64(dataRow.Cells[columnName].Value), typeof(T));
                }
                else if (typeof(T).Equals(typeof(long)))
                {
                    value = (T)Convert.ChangeType(Convert.ToInt64(dataRow.Cells[columnName].Value), typeof(T));
                }
                else if (typeof(T).Equals(typeof(decimal)))
                {
                    value = (T)Convert.ChangeType(Convert.ToDecimal(dataRow.Cells[columnName].Value), typeof(T));
                }
                else if (typeof(T).Equals(typeof(float)))
                {
                    value = (T)Convert.ChangeType(Convert.ToSingle(dataRow.Cells[columnName].Value), typeof(T));
                }
                else if (typeof(T).Equals(typeof(double)))
                {
                    value = (T)Convert.ChangeType(Convert.ToDouble(dataRow.Cells[columnName].Value), typeof(T));
                }
                else if (typeof(T).Equals(typeof(string)))
                {
                    value = (T)Convert.ChangeType(Convert.ToString(dataRow.Cells[columnName].Value), typeof(T));
                }
                else if (typeof(T).Equals(typeof(DateTime)))
                {
                    value = (T)Convert.ChangeType(Convert.ToDateTime(dataRow.Cells[columnName].Value), typeof(T));
                }
                else if (typeof(T).Equals(typeof(Guid)))
                {
                    // Reads the cell as a string through this same method and then parses it. A
                    // cell text that is not a valid Guid makes Guid.Parse throw FormatException,
                    // which passes through the catch.
                    value = (T)(object)Guid.Parse(dataRow.GetRowCellValue<string>(columnName, Guid.Empty.ToString(), throwIfColumnDoesNotExist));
                }
                else if (typeof(T).Equals(typeof(bool)))
                {
                    value = (T)Convert.ChangeType(Convert.ToBoolean(dataRow.Cells[columnName].Value), typeof(T));
                }
                else if (Nullable.GetUnderlyingType(typeof(T)) != null)
                {
                    // Nullable types are converted to their underlying type and boxed as T.
                    Type underlyingType = Nullable.GetUnderlyingType(typeof(T));
                    // Reached for nullable T such as int?. The value is converted to the
                    // underlying type, and the boxed result unboxes into T. For example, a cell
                    // holding 7L read as int? becomes the int 7 and then int? 7.
                    object cellValue = dataRow.Cells[columnName].Value;

                    if (underlyingType.Equals(typeof(Guid)))
                    {
                        value = (T)(object)Guid.Parse(Convert.ToString(cellValue));
                    }
                    else
                    {
                        value = (T)Convert.ChangeType(cellValue, underlyingType);
                    }
                }
            }
            catch (ArgumentException e)
            {
                // Any ArgumentException raised in the try is swallowed unless the flag is set. In
                // that case value is still default(T) rather than valueIfNull, for example 0 for
                // int.
                if (throwIfColumnDoesNotExist)
                {
                    throw e;
                }
            }

            return value;
        }

        /// <summary>
        /// Gets the nullable value of a cell in a DataTable row. Currently supports only primitive value types,
        /// such as string, numeric, date and bool.
        /// </summary>
        /// <param name="dataRow">The row containing the cel with the desired value</param>
        /// <param name="columnName">Name of the column containing the cell with the desired value</param>
        /// <param name="throwIfColumnDoesNotExist">Value indicating whether to throw an exception if the specified column does not exist</param>
        public static T? GetRowCellNullableValue<T>(this DataRow dataRow, string columnName,
                                                    bool throwIfColumnDoesNotExist = false)
            where T : struct
        {
            if (dataRow == null)
            {
                throw new ArgumentNullException(nameof(dataRow));
            }

            // T must be a non-nullable struct, so only the value-type entries of the shared list
            // can pass this check.
            if (!GetPrimitiveTypes().Contains(typeof(T)))
            {
                throw new ArgumentException($"Type parameter must be a primitive type.", nameof(T));
            }

            if (string.IsNullOrWhiteSpace(columnName))
            {
                throw new ArgumentNullException(nameof(columnName));
            }

            // Starts as null, so a DBNull cell, or a swallowed exception, returns null.
            T? value = default(T?);

            try
            {
                // This cell lookup is inside the try, so an ArgumentException from it is caught
                // below and gives null unless throwIfColumnDoesNotExist is set.
                if (dataRow.Cells[columnName].Value != DBNull.Value)
                {
                    // For a non-nullable struct T, Nullable.GetUnderlyingType(typeof(T)) is null,
                    // so this branch does the read, converting through GetRowCellValue<T> with its
                    // default valueIfNull.
                    if (Nullable.GetUnderlyingType(typeof(T)) == null || typeof(T).Equals(typeof(string)))
                    {
                        value = dataRow.GetRowCellValue<T>(columnName, throwIfColumnDoesNotExist: throwIfColumnDoesNotExist);
                    }
                    else if (Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(byte?)))
                    {
                        value = (T)Convert.ChangeType(Convert.ToByte(dataRow.Cells[columnName].Value), typeof(T));
                    }
                    else if (Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(sbyte?)))
                    {
                        value = (T)Convert.ChangeType(Convert.ToSByte(dataRow.Cells[columnName].Value), typeof(T));
                    }
                    else if (Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(ushort?)))
                    {
                        value = (T)Convert.ChangeType(Convert.ToUInt16(dataRow.Cells[columnName].Value), typeof(T));
                    }
                    else if (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(short?))))
                    {
                        value = (T)Convert.ChangeType(Convert.ToInt16(dataRow.Cells[columnName].Value), typeof(T));
                    }
                    else if (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(uint?))))
                    {
                        value = (T)Convert.ChangeType(Convert.ToUInt32(dataRow.Cells[columnName].Value), typeof(T));
                    }
                    else if (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(int?))))
                    {
                        value = (T)Convert.ChangeType(Convert.ToInt32(dataRow.Cells[columnName].Value), typeof(T));
                    }
                    else if (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(ulong?))))
                    {
                        value = (T)Convert.ChangeType(Convert.ToUInt64(dataRow.Cells[columnName].Value), typeof(T));
                    }
                    else if (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(long?))))
                    {
                        value = (T)Convert.ChangeType(Convert.ToInt64(dataRow.Cells[columnName].Value), typeof(T));
                    }
                    else if (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(decimal?))))
                    {
                        value = (T)Convert.ChangeType(Convert.ToDecimal(dataRow.Cells[columnName].Value), typeof(T));
                    }
                    else if (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(float?))))
                    {
                        value = (T)Convert.ChangeType(Convert.ToSingle(dataRow.Cells[columnName].Value), typeof(T));
                    }
                    else if (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(double?))))
                    {
                        value = (T)Convert.ChangeType(Convert.ToDouble(dataRow.Cells[columnName].Value), typeof(T));
                    }
                    else if (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(DateTime?))))
                    {
                        value = (T)Convert.ChangeType(Convert.ToDateTime(dataRow.Cells[columnName].Value), typeof(T));
                    }
                    else if (typeof(T).Equals(Nullable.GetUnderlyingType(typeof(T)).Equals(typeof(bool?))))
                    {
                        value = (T)Convert.ChangeType(Convert.ToBoolean(dataRow.Cells[columnName].Value), typeof(T));
                    }
                }
            }
            catch (ArgumentException e)
            {
                // The nested GetRowCellValue call applies the same flag, so an exception it
                // rethrows is caught here and rethrown again. When the flag is not set, it has
                // already swallowed the exception and returned default(T).
                if (throwIfColumnDoesNotExist)
                {
                    throw e;
                }
            }

            return value;
        }

        #endregion [ DataRow ]

        #region [ Type ]

        /// <summary>
        /// A new array is built on each call. It lists each supported type in both plain and
        /// nullable form, plus string, and Enumerable.Contains checks callers' types against it by
        /// exact Type equality.
        /// </summary>
        private static IEnumerable<Type> GetPrimitiveTypes()
        {
            return new[]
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
                typeof(byte?),
                typeof(sbyte?),
                typeof(ushort?),
                typeof(short?),
                typeof(uint?),
                typeof(int?),
                typeof(ulong?),
                typeof(long?),
                typeof(decimal?),
                typeof(float?),
                typeof(double?),
                typeof(DateTime?),
                typeof(Guid?),
                typeof(bool),
                typeof(bool?),
            };
        }

        #endregion [ Type ]
    }
}

/*
 * Describes one SQL command parameter by name, SqlDbType, size, source column, direction and
 * value, with constructors that fill growing subsets of these. Fields a constructor does not touch
 * keep their defaults: ParameterName and SourceColumn start as empty strings, Size as 0 and Value
 * as null.
 */
using System.Data;

namespace Tortara.Framework.WebAPI.Core.Shared
{
    public class NetSqlParameter
    {
        #region Constructors

        /// <summary>
        /// Leaves every property at its field default, so ParameterName reads as an empty string
        /// rather than null.
        /// </summary>
        public NetSqlParameter()
        { }

        /// <summary>
        /// Sets only the name and value; DBType, Size and Direction stay at their defaults, and
        /// SourceColumn stays empty.
        /// </summary>
        public NetSqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public NetSqlParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
            DBType = dbType;
        }

        public NetSqlParameter(string parameterName, SqlDbType dbType, int size)
        {
            ParameterName = parameterName;
            DBType = dbType;
            Size = size;

        }

        public NetSqlParameter(string parameterName, SqlDbType dbType, int size, string sourceColumn)
        {
            this.ParameterName = parameterName;
            this.DBType = dbType;
            this.Size = size;
            this.SourceColumn = sourceColumn;
        }

        /// <summary>
        /// Only this overload sets Direction; every other constructor leaves it at
        /// default(ParameterDirection).
        /// </summary>
        public NetSqlParameter(string parameterName, SqlDbType dbType, int size, string sourceColumn, ParameterDirection direction)
        {
            this.ParameterName = parameterName;
            this.DBType = dbType;
            this.Size = size;
            this.SourceColumn = sourceColumn;
            this.Direction = direction;
        }

        #endregion

        #region Properties

        public ParameterDirection Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        public string SourceColumn
        {
            get { return _sourceColumn; }
            set { _sourceColumn = value; }
        }

        public int Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public SqlDbType DBType
        {
            get { return _dbType; }
            set { _dbType = value; }
        }

        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string ParameterName
        {
            get { return _parameterName; }
            set { _parameterName = value; }
        }

        #endregion

        #region Private Variables

        private object _value;
        private SqlDbType _dbType;
        private int _size;
        private ParameterDirection _direction;

        /// <summary>
        /// Field initializers run before any constructor body, so these empty strings stay only
        /// until a constructor or setter assigns a name or column; a null passed in is stored as
        /// null.
        /// </summary>
        private string _parameterName = "";
        private string _sourceColumn = "";

        #endregion
    }
}

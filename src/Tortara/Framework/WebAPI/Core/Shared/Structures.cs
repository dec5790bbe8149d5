using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Core.Shared
{

    /// <summary>
    /// Only a container for the nested structs. The private constructor prevents instances.
    /// </summary>
    [Serializable]
    public class Structures
    {
        /// <summary>
        /// Positions of output parameters in the collections GetOutputParameterValues returns:
        /// inv_open_bottle_p's result is its 7th parameter (6); inv_transfer_bulk_to_new_unit_p
        /// returns its transfer log id in 13 and its result in 14 (negative when the transfer
        /// failed), as the daily pour and unit screens read them.
        /// </summary>
        public enum ParameterId
        {
            OutParameterId_InvOpenBottle = 6,
            OutParameterId_InvTransferLogId = 13,
            OutParameterId_InvTransferBulkToUnit = 14
        }

        /// <summary>
        /// Search and report parameter types (parameter_type_id) a text box is shown as: 12 is the
        /// date/time box (ReportForm). The code does not give the read-only type's value.
        /// </summary>
        public enum ParameterTypeCode
        {
            ReadOnly = 13
        }

        /// <summary>
        /// Column metadata used both to lay out a grid and to map a column onto save and delete
        /// procedure parameters. As a struct it is copied on assignment, so changes to a copy do
        /// not reach the original.
        /// </summary>
        [Serializable]
        public struct ColumnInfo
        {

            public string columnDBName;         // column name in DB
            public bool columnPrimaryKey;       // is this a primary key
            public int columnDisplayIndex;      // display index of column
            public int columnDisplayWidth;      // display width int
            public int columnDisplayWidthPercent;//display width in % if no width specified
            public string columnLabel;          // column caption
            public bool columnVisible;          // is column visible

            /// <summary>
            /// This is an untyped reference to a control and is shared between copies of the
            /// struct.
            /// </summary>
            public object bindableControl;       // control this reads from or writes to
            public string bindableProperty;      // property to bind
            public string bindableDBParameter;   // parameter name to write too
            public ParameterDirection parameterDirection;//parameter direction = in, out, both, etc.
            public Int32 parameterSize;          //max paramterer size
            public SqlDbType parameterType;     //parameter Data type
            public int columnSaveIndex;         // ordinal position of this column 
            // when used as a parameter in a save procedure call
            public int columnDeleteIndex;       //ordinal position of this column
            // when used a a parameter in a delete procedure call
            public int columnSpecialType;       // 1=search, 
            public string columnDefaultValue;   // default value for controls etc
            public bool columnAutoIncrement;    //whether column is an auto incrementing column
        }

        /// <summary>
        /// The four procedure names a data object uses for select, insert, update and delete. Null
        /// means no procedure has been named.
        /// </summary>
        [Serializable]
        public struct CommandObjects
        {
            //name of DB select proc
            public string cmdSelectProc;

            //name of DB insert proc
            public string cmdInsertProc;

            //name of DB update procedure
            public string cmdUpdateProc;

            //name of DB delete procedure
            public string cmdDeleteProc;

            //the select proc's data set has Guid columns (read through GetDataFormatGuidColumns)
            public bool DataSetHasGuidColumns;
        }

        /// <summary>
        /// Saves information about ordering and visibility of columns in DataGridView
        /// </summary>
        [Serializable]
        public struct GridColumnInfo
        {


            public int columnDisplayIndex;      // display index of column
            public int columnDisplayWidth;      // display width int
            public int columnDisplayWidthPercent;//display width in % if no width specified
            public string columnLabel;          // column caption
            public bool columnVisible;          // is column visible


        }

        private Structures() { }
    }
}

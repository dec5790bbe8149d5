/*
 * Loads a report's group-by settings by running a stored procedure through the remote data-access
 * wrapper, and exposes them as a typed, index-accessible collection. The constructor starts the
 * fetch on a thread-pool task and blocks on its result. It then turns each row of the first
 * returned table into a ReportGroupByParameter through CreateGroupBygroupByParameter and appends
 * it with Add. The constructor, the row mapper and Add each wrap any other failure in a
 * TortaraException tagged with this class and the method name. Before rethrowing an incoming
 * TortaraException, they push their own frame onto its call stack.
 */
using System;
using System.Collections;
using System.Data;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;

namespace Tortara.Framework.Report
{ 
    /// <summary>
    /// Plain holder for one group-by entry: a column name plus two short integers filled from the
    /// order and group_by_sequence columns; nothing here checks ranges or uniqueness.
    /// </summary>
    public class ReportGroupByParameter
    {
        private string _columnName;
        private short _order;
        private short _groupBySequence;
    
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }
    
        public short Order
        {
            get { return _order; }
            set { _order = value; }
        }
    
        public short GroupBySequence
        {
            get { return _groupBySequence; }
            set { _groupBySequence = value; }
        }
   }
    /// <summary>
    /// Items live in CollectionBase's untyped inner List; Add and the indexer give the typed
    /// surface, and the indexer casts each item back to ReportGroupByParameter.
    /// </summary>
    public class ReportGroupByParameters : CollectionBase
    {
        /// <summary>
        /// Class name recorded in every TortaraException and call-stack frame raised by this
        /// collection.
        /// </summary>
        private string CLASS_NAME = "ReportGroupByParameters";
        /// <summary>
        /// Fills the collection in row order from the fetched rows for reportId; an empty first
        /// table leaves the collection empty, and a result with no tables makes Tables[0] throw,
        /// which is wrapped as a TortaraException.
        /// </summary>
        public ReportGroupByParameters(string server, int reportId)
        {
            // The fetch runs on Task.Run, and task.Result below blocks until it finishes, so the
            // collection is fully loaded when the constructor returns.
            var task = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("report_group_by_parameter_retreive_p", false, new object[] { reportId }));
            string METHOD_NAME = "ReportGroupByParameters";
            try
            {
                DataSet req = task.Result;
                foreach (DataRow dr in req.Tables[0].Rows)
                {
                    this.Add(this.CreateGroupBygroupByParameter(dr));
                }

            }
            catch (TortaraException ne)
            {
                // TortaraException is rethrown with this frame added to its call stack, so it is
                // not wrapped a second time by the general catch.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }

        /// <summary>
        /// Maps one DataRow; the columns column_name, order and group_by_sequence must exist or the
        /// lookup throws and is wrapped. Database nulls become "" or 0, so a row (DBNull, 3,
        /// DBNull) yields ColumnName "", Order 3, GroupBySequence 0.
        /// </summary>
        private ReportGroupByParameter CreateGroupBygroupByParameter(DataRow dr)
        {
            string METHOD_NAME = "CreateGroupBygroupByParameter";
            try
            {
                ReportGroupByParameter groupByParameter;
                object col;
                groupByParameter = new ReportGroupByParameter();
                col = dr["column_name"];
                if (col != System.DBNull.Value)
                    groupByParameter.ColumnName = Convert.ToString(col);
                else
                    groupByParameter.ColumnName = "";
                col = dr["order"];
                // Convert.ToInt16 throws OverflowException for values outside -32768..32767, which
                // is then wrapped as a TortaraException.
                if (col != System.DBNull.Value)
                    groupByParameter.Order = Convert.ToInt16(col);
                else
                    groupByParameter.Order = 0;
                // Same rules as order: DBNull gives 0, and other values go through Convert.ToInt16
                // with the same range limit.
                col = dr["group_by_sequence"];
                if (col != System.DBNull.Value)
                    groupByParameter.GroupBySequence = Convert.ToInt16(col);
                else
                    groupByParameter.GroupBySequence = 0;
                return groupByParameter;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// CollectionBase validates through OnValidate, which rejects null with
        /// ArgumentNullException; that exception is wrapped here as a TortaraException.
        /// </summary>
        public virtual void Add(ReportGroupByParameter item)
        {
            string METHOD_NAME = "Add";
            try
            {
                this.List.Add(item);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }

        }
        /// <summary>
        /// Read-only; an index outside 0..Count-1 throws ArgumentOutOfRangeException, which is not
        /// wrapped because this member has no catch blocks.
        /// </summary>
        public virtual ReportGroupByParameter this[int Index]
        {
            get
            {
                return (ReportGroupByParameter)this.List[Index];
            }
        }

    }
}

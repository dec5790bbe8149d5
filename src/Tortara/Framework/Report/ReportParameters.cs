/*
 * Loads the parameter definitions of one report from the remote data service and keeps them in two
 * views at once: the list inherited from CollectionBase, in load order, and a Hashtable keyed by
 * each parameter's sequence number as text. The constructor fetches the rows,
 * CreateReportParameter turns each row into a ReportParameter with defaults for nulls, and Add
 * puts the result into both stores. Lookups by position read the list, while Contains, IndexOf and
 * the string indexer read the hash. Most methods wrap failures as a TortaraException, or push
 * their class and method name onto the call stack of one passing through.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System.Threading.Tasks;

namespace Tortara.Framework.Report
{
    /// <summary>
    /// Class that contains the list of parameters for a particular report
    /// </summary>
    public class ReportParameters : CollectionBase
    {
        #region Variables
        /// <summary>
        /// Maps the text form of ParamSequence to its parameter; it must exist before any Add,
        /// which is why the constructor creates it before reading rows.
        /// </summary>
        private Hashtable hash;
        /// <summary>
        /// Class name written into every wrapped exception and call stack entry raised in this
        /// class.
        /// </summary>
        private string CLASS_NAME = "ReportParameters";
        #endregion
        #region Constructors

        /// <summary>
        /// Builds the collection from the rows returned for reportId, in the order the service
        /// returns them. Any failure, including a duplicate sequence number, ends up as a
        /// TortaraException.
        /// </summary>
        public ReportParameters(string server, int reportId)
        {
            const string METHOD_NAME = "ReportParameters";

            try
            {
                hash = new Hashtable();
                // Runs the service call on a thread pool task and blocks on Result for its data
                // set; only the first table is read, and an empty table leaves an empty
                // collection. A failure inside the task surfaces as an AggregateException, which
                // the general catch below wraps.
                foreach (DataRow dr in Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_parameter_retrieve_p", false, new Object[]{reportId, 2})).Result.Tables[0].Rows)
                {
                    // Goes through Add so each row lands in both the list and the hash; a
                    // duplicate sequence stops the load at that row.
                    this.Add(CreateReportParameter(dr));
                }
            }
            catch (TortaraException re)
            {
                // A TortaraException from a nested call is rethrown with this frame added rather
                // than wrapped a second time.
                re.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw re;
            }
            catch (SqlException e)
            {
                // SqlException and every other exception are wrapped the same way, with an empty
                // message and the original as the inner exception.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        #endregion


        #region Methods

        /// <summary>
        /// Maps one row to a ReportParameter. Each null column gets a fixed default: false, 0 or an
        /// empty string. A column missing from the row makes the indexer throw, and that is wrapped
        /// as a TortaraException.
        /// </summary>
        private ReportParameter CreateReportParameter(DataRow dr)
        {
            const string METHOD_NAME = "CreateReportParameter";

            try
            {
                // Reused for each column so every field follows the same pattern: read, test for
                // DBNull, then convert or fall back to the default.
                Object col = null;
                var rp = new ReportParameter();

                // Convert.ToBoolean accepts a bit value, a number (nonzero is true) or the text
                // True or False; other text throws FormatException, which is wrapped below.
                col = dr["fill_control"];
                if (col != DBNull.Value)
                {
                    rp.FillControl = Convert.ToBoolean(col);
                }
                else
                {
                    rp.FillControl = false;
                }

                col = dr["width"];
                if (col != DBNull.Value)
                {
                    rp.Width = Convert.ToInt32(col);
                }
                else
                {
                    rp.Width = 0;
                }
                col = dr["height"];
                if (col != DBNull.Value)
                {
                    rp.Height = Convert.ToInt32(col);
                }
                else
                {
                    rp.Height = 0;
                }

                col = dr["control_type"];
                if (col != DBNull.Value)
                {
                    rp.ControlType = Convert.ToString(col);
                }
                else
                {
                    rp.ControlType = "";
                }
                
                // The sequence doubles as the hash key in Add, so a null here becomes 0, and two
                // rows with null sequences both get key "0" and collide there.
                col = dr["param_sequence"];
                if (col != DBNull.Value)
                {
                    // Convert.ToInt16 throws OverflowException for values outside -32768 to 32767,
                    // for example 40000, and the general catch wraps it.
                    rp.ParamSequence = Convert.ToInt16(col);
                }
                else
                {
                    rp.ParamSequence = 0;
                }

                col = dr["location"];
                if (col != DBNull.Value)
                {
                    rp.Location = Convert.ToInt16(col);
                }
                else
                {
                    rp.Location = 0;
                }

                col = dr["data_type"];
                if (col != DBNull.Value)
                {
                    rp.DataType = Convert.ToString(col);
                }
                else
                {
                    rp.DataType = "";
                }

                col = dr["parameter_label"];
                if (col != DBNull.Value)
                {
                    rp.ParameterLabel = Convert.ToString(col);
                }
                else
                {
                    rp.ParameterLabel = "";
                }
                
                col = dr["display_param"];
                if (col != DBNull.Value)
                {
                    rp.DisplayParameter = Convert.ToBoolean(col);
                }
                else
                {
                    rp.DisplayParameter = false;
                }

                col = dr["required"];
                if (col != DBNull.Value)
                {
                    rp.Required = Convert.ToBoolean(col);
                }
                else
                {
                    rp.Required = false;
                }
                
                col = dr["proc_name"];
                if (col != DBNull.Value)
                {
                    rp.ProcName = Convert.ToString(col);
                }
                else
                {
                    rp.ProcName = "";
                }

                col = dr["value_column"];
                if (col != DBNull.Value)
                {
                    rp.ValueColumn = Convert.ToString(col);
                }
                else
                {
                    rp.ValueColumn = "";
                }

                col = dr["display_column"];
                if (col != DBNull.Value)
                {
                    rp.DisplayColumn = Convert.ToString(col);
                }
                else
                {
                    rp.DisplayColumn = "";
                }

                col = dr["table_name"];
                
                if (col != DBNull.Value)
                {
                    rp.TableName = Convert.ToString(col);
                }
                else
                {
                    rp.TableName = "";
                }

                col = dr["search_criteria"];
                if (col != DBNull.Value)
                {
                    rp.SearchCriteria = Convert.ToString(col);
                }
                else
                {
                    rp.SearchCriteria = "";
                }

                col = dr["default_value"];
                if (col != DBNull.Value)
                {
                    rp.DefaultValue = Convert.ToString(col);
                }
                else
                {
                    rp.DefaultValue = "";
                }

                col = dr["sort_by"];
                if (col != DBNull.Value)
                {
                    rp.SortByColumn = Convert.ToString(col);
                }
                else
                {
                    rp.SortByColumn = "";
                }
                // Every field has been set by this point, either from the row or from its default.
                return rp;
            }
            catch (TortaraException re)
            {
                re.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw re;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Both stores take the parameter, so ParamSequence must be unique within the collection
        /// because it is the hash key.
        /// </summary>
        public void Add(ReportParameter param)
        {
            const string METHOD_NAME = "Add";

            try
            {
                // The key is the sequence as text, for example ParamSequence 3 gives "3". The hash
                // is written before the list, so a duplicate key makes Hashtable.Add throw
                // ArgumentException before the list changes, and the two stores stay the same
                // size.
                hash.Add(param.ParamSequence.ToString(), param);
                List.Add(param);
            }
            catch (TortaraException re)
            {
                re.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw re;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Positional access reads the list, so the index follows Add order rather than sequence;
        /// an index out of range throws from CollectionBase without the TortaraException wrapping.
        /// </summary>
        public ReportParameter this[int Index] { get { return (ReportParameter)this.List[Index]; } }

        /// <summary>
        /// Overloaded item getter indexer, which will pass back the ReportParameter stored at the
        /// index key
        /// </summary>
        [SuppressMessage("Design", "CA1043:Use Integral Or String Argument For Indexers", Justification="Reviewed. Suppression is OK here.")]
        public ReportParameter this[String key] 
        { 
            get { 
                // Hashtable returns null for a missing key instead of throwing, so an unknown
                // sequence yields null here.
                return (ReportParameter)this.hash[key]; 
            }

            set
            {
                // Writes only to the hash, adding the key if it is new; the list and the
                // positional indexer keep what Add stored.
                this.hash[key] = value;
            }
        }

        public bool Contains(String key)
        {
            const string METHOD_NAME = "Contains";

            try
            {
                // A null key makes Hashtable throw ArgumentNullException, which is wrapped below.
                return this.hash.Contains(key);
            }
            catch (TortaraException re)
            {
                re.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw re;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        public int IndexOf(String key)
        {
            const string METHOD_NAME = "IndexOf";

            try
            {
                // Finds the parameter through the hash, then its position in the list; for key "3"
                // stored by the second Add, the result is 1. A key that is not in the hash gives
                // -1.
                if (this.Contains(key))
                    return this.List.IndexOf(this[key]);
                else
                    return -1;
            }
            catch (TortaraException re)
            {
                re.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw re;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        #endregion
    }
}

/*
 * Loads the parameter definitions for one id and object type from the remote data service and
 * keeps them as Parameter objects in two views: the ordered list inherited from CollectionBase and
 * a Hashtable keyed by each ParamSequence as a string. The constructor fetches the rows and turns
 * each into a Parameter with CreateParameter, where database nulls become false, 0 or an empty
 * string. It stores each one through Add, which fills both views. Lookups go by position through
 * the int indexer, or by sequence key through the string indexer, Contains and IndexOf. The
 * constructor, CreateParameter, Add, Contains and IndexOf wrap other failures as TortaraException,
 * and add their class and method name to the call stack of one already raised.
 */
using System;
using System.Collections;
using System.Data;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Tortara.Framework.Common
{
	/// <summary>
	/// Parameters class returns a collection of Paramater objects
	/// </summary>
	public class Parameters:CollectionBase
	{
		/// <summary>
		/// Holds the same Parameter objects as List, keyed by ParamSequence.ToString(), so a
		/// sequence of 3 is found under "3".
		/// </summary>
		private Hashtable hash;
		/// <summary>
		/// Passed with each METHOD_NAME when failures are wrapped or a TortaraException's call
		/// stack is extended.
		/// </summary>
		private string CLASS_NAME = "Parameters";

		/// <summary>
		/// Paramters class constructor
		/// </summary>
		/// <param name="server"></param>
		/// <param name="id"></param>
		/// <param name="object_type_id"></param>
		public Parameters(string server,int id,int object_type_id)
		{
			string METHOD_NAME = "Parameters";
			try
			{
				hash = new Hashtable();
               
               
				// Result blocks the constructor until the service answers. A failure inside the
				// call arrives as an AggregateException, so it reaches the last catch and is
				// wrapped there.
				DataSet ds=System.Threading.Tasks.Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("common_parameter_retrieve_p",false,id,object_type_id); }).Result;

				// Only the first table is read, and its row order becomes the order seen through
				// the int indexer.
				foreach(DataRow row in ds.Tables[0].Rows)
				{
					Add(CreateParameter(row));
				}
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}

			catch(SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}

			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}

		}

		/// <summary>
		/// Returns a Parameter object
		/// </summary>
		/// <param name="dr">a DataRow</param>
		/// <returns></returns>
		private Parameter CreateParameter(DataRow dr)
		{
			string METHOD_NAME = "CreateParameter";
			try
			{
				object objValue = null;

				Parameter itemParams = new Parameter();
				//create the object required.
				objValue = dr["fill_control"];
				// This test is true only when the column holds DBNull. A column missing from the
				// row makes dr[...] itself throw, which ends up wrapped.
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.FillControl=Convert.ToBoolean(objValue);
				}
				else
				{
					itemParams.FillControl=false;
				}

				// For example, a row whose width is NULL yields Width 0, the same value a stored 0
				// would give.
				objValue = dr["width"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.Width=Convert.ToInt32(objValue);
				}
				else
				{
					itemParams.Width=0;
				}
                objValue = dr["height"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.Height=Convert.ToInt32(objValue);
				}
				else
				{
					itemParams.Height=0;
				}
				objValue = dr["control_type"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.ControlType=Convert.ToString(objValue);
				}
				else
				{
					itemParams.ControlType="";
				}
				objValue = dr["param_sequence"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.ParamSequence=Convert.ToInt16(objValue);
				}
				else
				{
					itemParams.ParamSequence=0;
				}
				objValue = dr["location"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.Location=Convert.ToInt16(objValue);
				}
				else
				{
					itemParams.Location=0;
				}
				objValue = dr["data_type"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.DataType=Convert.ToString(objValue);
				}
				else
				{
					itemParams.DataType="";
				}
				objValue = dr["parameter_label"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.ParameterLabel=Convert.ToString(objValue);
				}
				else
				{
					itemParams.ParameterLabel="";
				}
				objValue = dr["display_param"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.DisplayParameter=Convert.ToBoolean(objValue);
				}
				else
				{
					itemParams.DisplayParameter=false;
				}
				objValue = dr["required"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.Required=Convert.ToBoolean(objValue);
				}
				else
				{
					itemParams.Required=false;
				}
				objValue = dr["proc_name"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.ProcName=Convert.ToString(objValue);
				}
				else
				{
					itemParams.ProcName="";
				}
				objValue = dr["value_column"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.ValueColumn=Convert.ToString(objValue);
				}
				else
				{
					itemParams.ValueColumn="";
				}
				objValue = dr["display_column"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.DisplayColumn=Convert.ToString(objValue);
				}
				else
				{
					itemParams.DisplayColumn="";
				}
				objValue = dr["table_name"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.TableName=Convert.ToString(objValue);
				}
				else
				{
					itemParams.TableName="";
				}
                objValue = dr["search_criteria"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.SearchCriteria=Convert.ToString(objValue);
				}
				else
				{
					itemParams.SearchCriteria="";
				}
				objValue = dr["default_value"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.DefaultValue=Convert.ToString(objValue);
				}
				else
				{
					itemParams.DefaultValue="";
				}
				objValue = dr["sort_by"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.SortByColumn=Convert.ToString(objValue);
				}
				else
				{
					itemParams.SortByColumn="";
				}
				objValue = dr["parameter_type_id"];
				if(objValue.GetType()!=Type.GetType("System.DBNull"))
				{
					itemParams.ParameterTypeID=Convert.ToInt32(objValue);
				}
				else
				{
					itemParams.ParameterTypeID=0;
				}

				return itemParams;
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}

			catch(SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}

			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}

		}
		/// <summary>
		/// Method that adds a parameter to the Collection
		/// </summary>
		/// <param name="param"></param>
		public void Add(Parameter param)
		{
			string METHOD_NAME = "Add";
			try
			{
				// The hash is filled first. If a ParamSequence repeats, Hashtable.Add throws
				// before List.Add runs, so the list is not changed, but the constructor fails.
				// Rows with a null sequence all become "0" and collide in the same way.
				hash.Add(param.ParamSequence.ToString(),param);
				List.Add(param);
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}

			catch(SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}

			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Overridden
		/// </summary>
		public Parameter this[int Index]
		{
			// This indexer goes by position in insertion order, not by sequence. An index out of
			// range throws here unwrapped.
			get{return (Parameter)List[Index];}
		}
		/// <summary>
		/// Overridden
		/// </summary>
		public Parameter this[string key]
		{
			// A key that is absent yields null rather than an exception.
			get{return (Parameter)hash[key];}
			// Setting by key replaces the earlier object in the list too, so the two views stay
			// in step.
			set
			{
				// Example: with list [A("1"), B("2"), C("3")], setting this["2"] = D removes B at
				// index 1 and inserts D there, giving [A, D, C]. Setting this["9"] = E appends E,
				// and setting this["2"] = null removes D from both views.
				int index = hash[key] != null ? List.IndexOf(hash[key]) : -1;
				if(index >= 0)
					List.RemoveAt(index);
				if(value == null)
					hash.Remove(key);
				else
				{
					// The key is taken as given and is not compared with value.ParamSequence.
					hash[key]=value;
					List.Insert(index >= 0 ? index : List.Count, value);
				}
			}
		}
		/// <summary>
		/// Overridden
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public bool Contains(string key)
		{
			string METHOD_NAME = "Contains";
			try
			{
				// A null key makes Hashtable.Contains throw, and that error is wrapped like any
				// other.
				return hash.Contains(key);
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}

			catch(SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}

			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Overridden
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public int IndexOf(string key)
		{
			string METHOD_NAME = "IndexOf";
			try
			{
				if(Contains(key))
				{
					// The result is the object's position in List, for use with the int indexer. A
					// key that is absent gives -1.
					return List.IndexOf(this[key]);
				}
				else
					return -1;
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}

			catch(SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}

			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
	}
}

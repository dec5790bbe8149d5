using System;
using System.Data;
using System.Collections;
using Microsoft.Data.SqlClient;

using Tortara.Framework.ExceptionManagement;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Tortara.Framework.Report
{
	///<summary>
	/// Summary description for ReportSignatureInfo
	///</summary>
	public class ReportSignatureInfo
	{
		private Int16 _signatureTypeID;
		private Boolean _active;
		private Int16 _displaySequence;
		private String _valueMember;

		public Int16 SignatureTypeID { get { return _signatureTypeID; } set { _signatureTypeID = value; } }
		public Boolean Active { get { return _active; } set { _active = value; } }
		public Int16 DisplaySequence { get { return _displaySequence; } set { _displaySequence = value; } }
		public String ValueMember { get { return _valueMember; } set { _valueMember = value; } }
	}

	///<summary>
	/// Class containing multiple ReportSignatureInfo objects.  This class is implemented
	/// as both an ArrayList and a Hashtable, wrapping various functionality from each
	/// underlying type in a convenient interface.
	///</summary>
	public class ReportSignatureInfos : System.Collections.CollectionBase
	{
		private Hashtable hash;
		#region  Constants :
		private string CLASS_NAME = "ReportSignatureInfos";
		#endregion

		///<summary>
		/// Initialize a new ReportSignatureInfos object by querying for all
		/// signature settings of the given report.
		///</summary>
		public ReportSignatureInfos(string server, int reportId)
		{
			string METHOD_NAME = "ReportSignatureInfos";
			try
			{
				hash = new Hashtable();
				// Blocks on the async call through Task.Run, so a failure arrives as an
				// AggregateException and is wrapped by the general catch, not the SqlException
				// one. Only the first table of the result is read.
				DataSet result = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("report_signature_info_retreive_p", false, reportId)).Result;
				foreach (DataRow dataRow in result.Tables[0].Rows)
				{
					Add(CreateReportSignatureInfo(dataRow));
				}
			}
			catch (TortaraException cse)
			{
				cse.CallStack.Push(CLASS_NAME, METHOD_NAME);
				// Rethrowing the same object keeps it as a TortaraException with one more class
				// and method entry on its call trail, so callers see the full path.
				throw cse;
			}
			catch (SqlException sE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sE);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}


		///<summary>
		/// Create a ReportSignatureInfo object from the passed data row.
		///</summary>
		private ReportSignatureInfo CreateReportSignatureInfo(DataRow dr)
		{
			string METHOD_NAME = "CreateReportSignatureInfo";
			try
			{
				ReportSignatureInfo info = new ReportSignatureInfo();
				// Convert treats DBNull as not convertible here and throws InvalidCastException,
				// and values outside the Int16 range throw OverflowException; either one becomes a
				// TortaraException naming this method.
				info.SignatureTypeID = Convert.ToInt16(dr["signature_type_id"]);
                info.Active = Convert.ToBoolean(dr["active"]);
				info.DisplaySequence = Convert.ToInt16(dr["display_sequence"]);
				info.ValueMember = Convert.ToString(dr["value_member"]);

				return info;
			}
			catch (TortaraException nE)
			{
				nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nE;
			}
			catch (SqlException sE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sE);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

		///<summary>
		/// Adds a ReportSignatureInfo object to the collection.  Adds the object to
		/// both the Hashtable and ArrayList contained in this class.
		///</summary>
		public void Add(ReportSignatureInfo info)
		{
			string METHOD_NAME = "Add";
			try
			{
				// Keyed by the display sequence as text, so two rows with the same sequence make
				// Hashtable.Add throw, and that failure is wrapped like any other. The hash entry
				// is added before the list entry, so a duplicate leaves the list unchanged.
				hash.Add(info.DisplaySequence.ToString(), info);
				this.List.Add(info);
			}
			catch (TortaraException nE)
			{
				nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nE;
			}
			catch (SqlException sE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sE);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

		///<summary>
		/// Public accessor for ReportSignatureInfo objects contained in this collection.
		///</summary>
		public ReportSignatureInfo this[int Index]
		{
			get
			{
				return (ReportSignatureInfo)this.List[Index];
			}
		}

		///<summary>
		/// Retrieve a ReportSignatureInfo object based on its associated key.
		///</summary>
		public ReportSignatureInfo this[string key]
		{
			get
			{
				// A missing key returns null instead of throwing.
				return (ReportSignatureInfo)this.hash[key];
			}
			set
			{
				// Writing by key replaces only the hash entry; the positional list keeps the old
				// object, so the two views can disagree afterwards, and IndexOf then returns -1
				// for the new object.
				this.hash[key] = value;
			}
		}

		///<summary>
		/// Check for the existence of a specific key within this collection
		///</summary>
		public bool Contains(string key)
		{
			string METHOD_NAME = "Contains";
			try
			{
				return hash.Contains(key);
			}
			catch (TortaraException nE)
			{
				nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nE;
			}
			catch (SqlException sE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sE);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

		///<summary>
		/// Obtain a list index for the given key within this collection
		///</summary>
		
		public int IndexOf(string key)
		{
			string METHOD_NAME = "IndexOf";
			try
			{
				if (this.Contains(key))
				{
					// Looks up the object stored under the key and finds its position by reference
					// equality, e.g. key "2" maps to the list index of the info whose
					// DisplaySequence is 2.
					return this.List.IndexOf(this[key]);
				}
				else
				{
					return -1;
				}
			}
			catch (TortaraException nE)
			{
				nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nE;
			}
			catch (SqlException sE)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sE);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}
	}
}

/*
 * Extension methods on CodeTable that fill WinForms list controls with the items of one code type.
 * Each binder stores fillCodeType in ct.codeType, which stays set after the call, and then reads
 * ct.CurrentCodeTableItemCollection. Combo binders bind the items with optional null and "all"
 * entries placed first, showing Description and returning ID. Shorter overloads delegate with
 * options off, and default-value overloads select a value afterwards. BindListControl instead
 * copies ID and Description into a new DataTable and binds a DataView over it. Failures leave as
 * TortaraException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;

using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared.Security;

using System.Windows.Forms;

namespace Tortara.Framework.Common.Forms
{
	public static class CodeTableExtensions
	{
		/// <summary>
		/// Recorded on the call stack of every exception passing through these methods.
		/// </summary>
		private static string CLASS_NAME = "CodeTableExtensions";

        /// <summary>
        /// Binds first, then selects defaultValue, so it is matched against the items just bound,
        /// including the null and all entries.
        /// </summary>
        public static void BindComboBox(this CodeTable ct, CodeTableItemCollection codeTableItemCollection, NStandardCombo comboControl, int fillCodeType, bool includeNullOption, bool includeAllOption, int defaultValue)
		{
			string METHOD_NAME = "BindComboBox(Combo, CodeType, Null, All, Default)";

			try
			{
				ct.BindComboBox(codeTableItemCollection,comboControl, fillCodeType, includeNullOption, includeAllOption);
				comboControl.SelectedValue = defaultValue;
			}
			catch (TortaraException netEx)
			{
				// A TortaraException gets this class and method pushed onto its CallStack and is
				// rethrown; anything else is wrapped. When one overload calls another, both push,
				// so the stack lists inner and outer methods.
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		public static void BindComboBox(this CodeTable ct, CodeTableItemCollection codeTableItemCollection, NStandardCombo comboControl, int fillCodeType, bool includeNullOption, bool includeAllOption)
		{
			string METHOD_NAME = "BindComboBox(Combo, CodeType, Null, All)";

			try			
			{
				// CurrentCodeTableItemCollection is read only after this assignment, and ct keeps
				// this code type after the method returns.
				ct.codeType = fillCodeType;
				// The argument is overwritten with the clone, so the caller's variable never
				// refers to the bound list; the inserts below go into the clone.
				codeTableItemCollection = (CodeTableItemCollection)ct.CurrentCodeTableItemCollection.Clone();
				// The all entry goes to index 0 first, and the null entry is then pushed in front
				// of it. Example: items A and B with both flags give null, all, A, B.
				if (includeAllOption)
				{
					codeTableItemCollection.Insert(0, ct.allCodeTableItem);
				}
				if (includeNullOption)
				{
					codeTableItemCollection.Insert(0, ct.nullCodeTableItem);
				}
				// DisplayMember and ValueMember name the CodeTableItem properties shown in the
				// list and returned as SelectedValue.
				comboControl.DataSource = codeTableItemCollection;
				comboControl.DisplayMember = "Description";
				comboControl.ValueMember = "ID";
				// Width is computed after binding, from the control now holding the items; the
				// ToolStripComboBox binder leaves width unchanged.
				comboControl.DropDownWidth = CommonMethods.GetDropDownWidth(comboControl);
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Binds the list with an optional null entry and no "all" entry.
		/// </summary>
		public static void BindComboBox(this CodeTable ct, CodeTableItemCollection codeTableItemCollection, NStandardCombo comboControl, int fillCodeType, bool includeNullOption)
		{
			ct.BindComboBox(codeTableItemCollection, comboControl, fillCodeType, includeNullOption, false);
		}
		/// <summary>
		/// Same result as the five-argument overload with both options false, plus one extra
		/// call-stack entry on failure.
		/// </summary>
		public static void BindComboBox(this CodeTable ct, CodeTableItemCollection codeTableItemCollection, NStandardCombo comboControl, int fillCodeType)
		{
			string METHOD_NAME = "BindComboBox(Combo, CodeType)";

			try
			{
                ct.BindComboBox(codeTableItemCollection, comboControl, fillCodeType, false, false);
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Binds the plain list, then records per item position whether it may be chosen: the group
		/// needs access to the item's ID and the item must be Active. Example: ID 5 active and ID 7
		/// inactive, with secCol null, give (0, true) and (1, false). Keys are indexes in Items, so
		/// the map matches only this binding order.
		/// </summary>
		public static void BindComboBoxWithSecurityAndActiveStatus(this CodeTable ct, CodeTableItemCollection codeTableItemCollection, NStandardCombo comboControl, int fillCodeType, UserGroupSecurityAccessCollection secCol, int securityObjectTypeID)
		{
			string METHOD_NAME = "BindComboBox(Combo, CodeType)";

			try
			{
				ct.BindComboBox(codeTableItemCollection, comboControl, fillCodeType, false, false);
				
				//Security
				List<DictionaryEntry> map = new List<DictionaryEntry>();
				map.Clear();
				int mapCounter = 0;

				// Each item is cast to CodeTableItem; any other item type throws
				// InvalidCastException, which is wrapped.
				foreach (CodeTableItem cti in (ComboBox.ObjectCollection)comboControl.Items)
				{
					// Throws if the ID is not numeric or exceeds the Int32 range.
					Int32 codeTableItemID = Convert.ToInt32(cti.ID);

					bool hasAccess = true;

					// A null security collection grants access to every item, leaving only Active
					// to decide.
					if (secCol != null)
					{
						// securityObjectTypeID must fit in a short; in an unchecked context larger
						// values wrap.
						hasAccess = secCol.HasAccessPermission((short)securityObjectTypeID, codeTableItemID);
					}

					bool isActive = cti.Active;

					map.Add(new DictionaryEntry(mapCounter, hasAccess && isActive));

					mapCounter++;
				}

				comboControl.SecurityIndexMapping = map;
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Same as the NStandardCombo overload, but the selection goes through the hosted ComboBox.
		/// </summary>
		public static void BindComboBox(this CodeTable ct, CodeTableItemCollection codeTableItemCollection, ToolStripComboBox comboControl, int fillCodeType, bool includeNullOption, bool includeAllOption, int defaultValue)
		{
			string METHOD_NAME = "BindComboBox(Combo, CodeType, Null, All, Default)";

			try
			{
				ct.BindComboBox(codeTableItemCollection, comboControl, fillCodeType, includeNullOption, includeAllOption);
				comboControl.ComboBox.SelectedValue = defaultValue;
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Mirrors the NStandardCombo binder, binding the hosted ComboBox.
		/// </summary>
		public static void BindComboBox(this CodeTable ct, CodeTableItemCollection codeTableItemCollection, ToolStripComboBox comboControl, int fillCodeType, bool includeNullOption, bool includeAllOption)
		{
			string METHOD_NAME = "BindComboBox(Combo, CodeType, Null, All)";

			try
			{
				ct.codeType = fillCodeType;
				codeTableItemCollection = (CodeTableItemCollection)ct.CurrentCodeTableItemCollection.Clone();
				if (includeAllOption)
				{
					codeTableItemCollection.Insert(0, ct.allCodeTableItem);
				}
				if (includeNullOption)
				{
					codeTableItemCollection.Insert(0, ct.nullCodeTableItem);
				}
				comboControl.ComboBox.DataSource = codeTableItemCollection;
				comboControl.ComboBox.DisplayMember = "Description";
				comboControl.ComboBox.ValueMember = "ID";
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
       
        public static void BindComboBox(this CodeTable ct, CodeTableItemCollection codeTableItemCollection, ToolStripComboBox comboControl, int fillCodeType)
		{
			string METHOD_NAME = "BindComboBox(Combo, CodeType)";

			try
			{
				ct.BindComboBox(codeTableItemCollection, comboControl, fillCodeType, false, false);
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
       
        /// <summary>
        /// Copies each item's ID and Description into new rows and binds an unsorted view, so items
        /// appear in collection order. Rows.Add throws if an ID cannot convert to the int column.
        /// bindingView is reassigned locally, and the caller's variable is not updated.
        /// </summary>
        public static void BindListControl(this CodeTable ct, DataView bindingView, ListControl listControl, int fillCodeType)
		{
			string METHOD_NAME = "BindListControl(DataView, ListControl, int)";
			DataSet ds = new DataSet();

			try
			{								
				ct.codeType = fillCodeType;

				ds.Tables.Add();

                ds.Tables[0].Columns.Add("ID", typeof(int));
                ds.Tables[0].Columns.Add("Description", typeof(string));

                foreach (CodeTableItem ctItem in ct.CurrentCodeTableItemCollection)
                {
                    ds.Tables[0].Rows.Add(ctItem.ID, ctItem.Description);
                }

                bindingView = new DataView(ds.Tables[0]);
				
				listControl.DataSource = bindingView;
				listControl.DisplayMember = "Description";
				listControl.ValueMember = "ID";
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

        /// <summary>
        /// Any sortOrder other than exactly "DESC" sorts ascending, including "desc". A null
        /// sortOrder throws and is wrapped as a TortaraException.
        /// </summary>
        public static void BindListControl(this CodeTable ct, DataView bindingView, ListControl listControl, int fillCodeType, string sortOrder)
        {
            // Builds the same table as the unsorted overload, then applies the requested order to
            // the new view.
            string METHOD_NAME = "BindListControl(DataView, ListControl, int)";
            DataSet ds = new DataSet();

            try
            {
                ct.codeType = fillCodeType;

                ds.Tables.Add();

                ds.Tables[0].Columns.Add("ID", typeof(int));
                ds.Tables[0].Columns.Add("Description", typeof(string));
                ds.Tables[0].DefaultView.Sort = "Description ASC";

                foreach (CodeTableItem ctItem in ct.CurrentCodeTableItemCollection)
                {
                    ds.Tables[0].Rows.Add(ctItem.ID, ctItem.Description);
                }

                bindingView = new DataView(ds.Tables[0]);
                // The comparison is case-sensitive. "DESC" lists Description from Z to A, for
                // example Beta before Alpha; any other value lists A to Z.
                if (sortOrder.ToString() == "DESC")
                {
                    bindingView.Sort = "Description DESC";
                }
                else
                {
                    bindingView.Sort = "Description ASC";
                }
               
                listControl.DataSource = bindingView;
                listControl.DisplayMember = "Description";
                listControl.ValueMember = "ID";
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
	}
}

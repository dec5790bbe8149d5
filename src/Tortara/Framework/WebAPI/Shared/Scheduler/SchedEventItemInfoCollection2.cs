/*
 * A bindable list of SchedEventItemInfo that can find an item by EventItemQueueId and build a
 * filtered list. ApplyFilter takes three index-aligned ArrayLists of property names, compare
 * values and operands. It resolves each name to a PropertyDescriptor through GetPropertyDescriptor
 * and tests each item by equality or through DeterminGreaterThan and DeterminLessThan. Items that
 * pass every test go into FilteredCollection. The source list is never changed. FilteredCollection
 * is rebuilt on each call and holds the same item references.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace Tortara.Framework.WebAPI.Shared.Scheduler
{
	/// <summary>
	/// Summary description for SchedEventItemInfoCollection2.
	/// </summary>
	public class SchedEventItemInfoCollection2 : BindingList<SchedEventItemInfo>
	{
		#region Data - Member Variables
		private string CLASS_NAME = "SchedEventItemInfoCollection2";	
		/// <summary>
		/// Null until ApplyFilter first runs; each call replaces it with a new list.
		/// </summary>
		private SchedEventItemInfoCollection2 _filteredCollection;

		#endregion


		#region Constructors
		public SchedEventItemInfoCollection2() : base()
		{
		}
		#endregion
		#region Properties - Set/Get

		public SchedEventItemInfoCollection2 FilteredCollection
		{
			get { return _filteredCollection; }
			set { _filteredCollection = value; }
		}

		#endregion

		#region Methods
		public SchedEventItemInfo GetSchedEventItem(int schedEventItemId)
		{
			try
			{
				// Linear scan that returns the first item with the id, so with duplicates the
				// earlier item wins. Returns null when no item has the id.
				foreach(SchedEventItemInfo sei in this)
				{
					if(sei.EventItemQueueId == schedEventItemId)
					{
						return sei;
					}
				}
				return null;
			}
			catch(Exception)
			{
				throw;
			}
		}		
		/// <summary>
		/// The three lists must line up by index. compareValue and operand are read at each index
		/// of property, so a shorter list throws ArgumentOutOfRangeException. With an empty
		/// property list, matched stays 0, which equals Count, so every item is copied.
		/// </summary>
		public void ApplyFilter(ArrayList property, ArrayList compareValue, ArrayList operand)
		{
			try
			{
				//apply filter
				FilteredCollection = new SchedEventItemInfoCollection2();
				foreach(SchedEventItemInfo sii in this.Items)
				{
					// Each criterion is tested on its own and counted when it matches. The item is
					// added once, only when every criterion matches, so the result is an AND of the
					// criteria.
					int matched = 0;
					for(int i = 0; i < property.Count; i++)
					{
						// A name that matches no property yields null here, and the first GetValue
						// call on PD then throws NullReferenceException.
						PropertyDescriptor PD = GetPropertyDescriptor(property[i].ToString());
						// An operand other than these four cases adds nothing to matched, so the
						// item fails the filter.
						switch((CommonEnumerators.FilterOperand)operand[i])
						{
							case CommonEnumerators.FilterOperand.Equals:
								{
									// object.Equals on boxed values needs the same type. For
									// example, EventCategoryId is Int16, so comparing its value 5
									// with a boxed int 5 gives false. A null property value, such
									// as an unset StatusDescription, throws here.
									if(PD.GetValue(sii).Equals(compareValue[i]))
									{
										matched++;
									}
									break;
								}
							case CommonEnumerators.FilterOperand.NotEquals:
								{
									// Because this is the negation of Equals, a type mismatch
									// counts as a match. For example, Int16 5 against int 5 passes
									// NotEquals.
									if(!PD.GetValue(sii).Equals(compareValue[i]))
									{
										matched++;
									}
									break;
								}
							case CommonEnumerators.FilterOperand.GreaterThan:
								{
									if(DeterminGreaterThan(PD, compareValue[i], sii) == true)
									{
										matched++;
									}
									break;
								}
							case CommonEnumerators.FilterOperand.LessThan:
								{
									if(DeterminLessThan(PD, compareValue[i], sii) == true)
									{
										matched++;
									}
									break;
								}
						}
					}	//	for(int i = 0; i < property.Count; i++)	//
					if(matched == property.Count)
					{
						FilteredCollection.Add(sii);
					}
				}
			}
			catch(Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Chooses the comparison by the runtime type of the property value, so a null value throws
		/// at GetType. Integral values are widened through Convert.ToInt64, so an int compare value
		/// works against an Int16 property: RecursFor 3 against 2 gives 3 &gt; 2, true. Double,
		/// Single and DateTime use unboxing casts, so compareValue must be exactly that type or an
		/// InvalidCastException is raised.
		/// </summary>
		private bool DeterminGreaterThan(PropertyDescriptor filterBy , Object compareValue, SchedEventItemInfo item)
		{
			try
			{
				bool greaterThan = false;
				Type t = filterBy.GetValue(item).GetType();
				if(t == typeof(Int32)
					||	t	==	typeof(Int16)
					||	t	==	typeof(Int64))
				{
					Int64 val = Convert.ToInt64(filterBy.GetValue(item));
					Int64 cVal = Convert.ToInt64(compareValue);
					if(val > cVal)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else if(t == typeof(Double))
				{
					Double val = (Double)filterBy.GetValue(item);
					Double cVal = (Double)compareValue;
					if(val > cVal)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else if(t == typeof(Single))
				{
					Single val = (Single)filterBy.GetValue(item);
					Single cVal = (Single)compareValue;
					if(val > cVal)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else if(t == typeof(string))
				{
					// Strings are compared by text, ordinally.
					if(string.CompareOrdinal((string)filterBy.GetValue(item), (string)compareValue) > 0)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else if(t== typeof(DateTime))
				{
					DateTime val = (DateTime)filterBy.GetValue(item);
					DateTime cVal = (DateTime)compareValue;
					if(val > cVal)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				
				// Reached only for types not listed above, such as bool, so those give false.
				return greaterThan;
			}
			catch(Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Same type rules as DeterminGreaterThan but with &lt;. A value equal to compareValue
		/// fails both helpers.
		/// </summary>
		private bool DeterminLessThan(PropertyDescriptor filterBy , Object compareValue, SchedEventItemInfo item)
		{
			try
			{
				bool greaterThan = false;
				Type t = filterBy.GetValue(item).GetType();
				if(t == typeof(Int32)
					||	t	==	typeof(Int16)
					||	t	==	typeof(Int64))
				{
					Int64 val = Convert.ToInt64(filterBy.GetValue(item));
					Int64 cVal = Convert.ToInt64(compareValue);
					if(val < cVal)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else if(t == typeof(Double))
				{
					Double val = (Double)filterBy.GetValue(item);
					Double cVal = (Double)compareValue;
					if(val < cVal)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else if(t == typeof(Single))
				{
					Single val = (Single)filterBy.GetValue(item);
					Single cVal = (Single)compareValue;
					if(val < cVal)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else if(t == typeof(string))
				{
					// Strings are compared by text, ordinally.
					if(string.CompareOrdinal((string)filterBy.GetValue(item), (string)compareValue) < 0)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else if(t== typeof(DateTime))
				{
					DateTime val = (DateTime)filterBy.GetValue(item);
					DateTime cVal = (DateTime)compareValue;
					if(val < cVal)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				
				// Reached only for unlisted types such as bool, so those give false.
				return greaterThan;
			}
			catch(Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Finds the element type from the indexer among the default members of the backing list.
		/// It falls back to the runtime type of the first item, and throws when that list is empty.
		/// </summary>
		private PropertyDescriptor GetPropertyDescriptor(string property)
		{
			try
			{
				Type itemType = null;

				// An empty name skips the lookup and returns null.
				if(property.Length > 0)
				{
					//	get type of property	//
					foreach(System.Reflection.MemberInfo m in this.Items.GetType().GetDefaultMembers())
					{
						if(m.MemberType == System.Reflection.MemberTypes.Property)
						{
							itemType = ((System.Reflection.PropertyInfo)m).GetGetMethod().ReturnType;
							break;
						}
					}
					if(itemType == null)
					{
						if(this.Items.Count > 0)
						{
							itemType = this.Items[0].GetType();
						}
						else
						{
							throw new  Exception("cannot determine collection item type");
						}
					}
					foreach(PropertyDescriptor pd in TypeDescriptor.GetProperties(itemType))
					{
						// Name matching is case-sensitive, so "overdue" does not find Overdue and
						// null is returned.
						if(pd.Name == property)
						{
							return pd;
						}
					}
				}
				return null;
			}
			catch(Exception)
			{
				throw;
			}
		}

		#endregion
	}
}

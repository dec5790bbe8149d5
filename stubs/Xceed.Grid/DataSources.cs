// Stand-in for the Xceed.Grid library (no registry serves it), written from the project's callers:
// how a grid reads a data source: the list a source and member stand for and the fields of its
// items (done here rather than through ListBindingHelper, which Mono does not provide).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Xceed.Grid
{
    internal static class DataSources
    {
        // The list of records: a DataSet's table named by the member (its first table without
        // one), a table's default view, a view, a list source's list, a list, or the list held by
        // the source's property named by the member.
        public static IList GetList(object source, string member)
        {
            if (source == null)
            {
                return null;
            }

            if (source is DataSet dataSet)
            {
                if (string.IsNullOrEmpty(member))
                {
                    return dataSet.Tables.Count > 0 ? dataSet.Tables[0].DefaultView : new ArrayList();
                }
                string[] parts = member.Split('.');
                var table = dataSet.Tables[parts[0]];
                if (table == null)
                {
                    throw new ArgumentException("The DataSet has no table '" + parts[0] + "'.", nameof(member));
                }
                return table.DefaultView;
            }

            if (!string.IsNullOrEmpty(member) && !(source is DataTable) && !(source is DataView))
            {
                var property = TypeDescriptor.GetProperties(source)[member];
                if (property != null)
                {
                    return GetList(property.GetValue(source), null);
                }
            }

            if (source is DataTable dataTable)
            {
                return dataTable.DefaultView;
            }
            if (source is IListSource listSource)
            {
                return listSource.GetList();
            }
            if (source is IList list)
            {
                return list;
            }
            if (source is IEnumerable items && !(source is string))
            {
                return new ArrayList(items.Cast<object>().ToArray());
            }
            return new ArrayList { source };
        }

        // The fields of the list's items.
        public static PropertyDescriptorCollection GetItemProperties(IList list)
        {
            if (list is ITypedList typed)
            {
                return typed.GetItemProperties(null);
            }
            return TypeDescriptor.GetProperties(GetItemType(list));
        }

        // The type of the list's items: its generic argument, its indexer's type, or its first
        // item's type.
        public static Type GetItemType(IEnumerable list)
        {
            if (list == null)
            {
                return typeof(object);
            }
            var type = list.GetType();
            if (type.IsArray)
            {
                return type.GetElementType();
            }
            foreach (var face in new[] { type }.Concat(type.GetInterfaces()))
            {
                if (face.IsGenericType && (face.GetGenericTypeDefinition() == typeof(IList<>) || face.GetGenericTypeDefinition() == typeof(IEnumerable<>)))
                {
                    return face.GetGenericArguments()[0];
                }
            }
            var indexer = type.GetProperties().FirstOrDefault(p => p.GetIndexParameters().Length == 1 && p.GetIndexParameters()[0].ParameterType == typeof(int));
            if (indexer != null && indexer.PropertyType != typeof(object))
            {
                return indexer.PropertyType;
            }
            foreach (var item in list)
            {
                if (item != null)
                {
                    return item.GetType();
                }
            }
            return typeof(object);
        }
    }
}

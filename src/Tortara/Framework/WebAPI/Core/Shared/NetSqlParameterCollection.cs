/*
 * BindingList of NetSqlParameter that adds lookup and replacement by parameter name. Both
 * accessors compare names with case-sensitive string equality and act on the first match only.
 */
using System;
using System.ComponentModel;

namespace Tortara.Framework.WebAPI.Core.Shared
{
    public class NetSqlParameterCollection : BindingList<NetSqlParameter>
    {
        private const string CLASS_NAME = "NetSqlParameterCollection";

        public NetSqlParameterCollection() : base() { }

        public NetSqlParameter this[string parameterName]
        {
            get
            {
                try
                {
                    foreach (NetSqlParameter p in this)
                    {
                        if (p.ParameterName == parameterName)
                        {
                            return p;
                        }
                    }
                    return null;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            // Replaces the first match in place through the BindingList indexer, which raises
            // ListChanged; when no name matches, nothing changes and no error is raised. The new
            // item keeps its own name, which need not equal parameterName.
            set
            {
                try
                {
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        if (this[i].ParameterName == parameterName)
                        {
                            this[i] = value;
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
    }
}

/*
 * Data holder for an object id under a security type id, with name, caption, a hierarchical flag
 * and an optional Guid; SecurityTypeObjectCollection finds items by the SecurityTypeID and
 * ObjectID pair.
 */
using System;

namespace Tortara.Framework.WebAPI.Core.Shared.Security
{
        public class SecurityTypeObject
        {

        private int _objectID;
        private short _securityTypeID;
        private string _name;
        private string _caption;
        private bool _isHierarchical;
        public Guid? SaasGuid { get; set; }


        public int ObjectID
            {
                get { return _objectID; }
                set { _objectID = value; }
            }

            /// <summary>
            /// Stored as short while the collection's lookups take an int and widen this value to
            /// compare, so ids above 32767 never match.
            /// </summary>
            public short SecurityTypeID
            {
                get { return _securityTypeID; }
                set { _securityTypeID = value; }
            }

            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public string Caption
            {
                get { return _caption; }
                set { _caption = value; }
            }

            public bool IsHierarchical
            {
                get { return _isHierarchical; }
                set { _isHierarchical = value; }
            }

        }
    }

/*
 * A saved web link: id, description, URL, system flag, owning user id, and created and modified
 * dates. Every property is a plain get and set over a private field with no validation.
 * WebLinkItemCollection is a BindingList of these links. Because WebLinkItem does not implement
 * INotifyPropertyChanged, the list reports added and removed items but not edits to an item's
 * properties.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using Tortara.Framework.Cryptography;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Extensions;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Tortara.Framework.WebAPI.Shared
{
    public class WebLinkItem
    {
        private int _id;
        /// <summary>
        /// The string fields start as null, not "", until assigned.
        /// </summary>
        private string _link_description;
        private string _url;
        private bool _is_system;
        private int _user_id;
        /// <summary>
        /// Both dates default to DateTime.MinValue until set. That is earlier than the 1753 value
        /// DateTimeExtensions.GetSqlServerDateTimeMin returns.
        /// </summary>
        private DateTime _created_date;
        private DateTime _modified_date;

        public WebLinkItem()
        {

        }
        public DateTime ModifiedDate
        {
            get
            {
                return _modified_date;
            }

            set
            {
                _modified_date = value;
            }
        }

        public DateTime CreatedDate
        {
            get
            {
                return _created_date;
            }

            set
            {
                _created_date = value;
            }
        }

        public int UserID
        {
            get
            {
                return _user_id;
            }

            set
            {
                _user_id = value;
            }
        }

        public bool IsSystem
        {
            get
            {
                return _is_system;
            }

            set
            {
                _is_system = value;
            }
        }

        public string URL
        {
            get
            {
                return _url;
            }

            set
            {
                // Any string is accepted, including null or text that is not a well-formed URL.
                _url = value;
            }
        }

        public string LinkDescription
        {
            get
            {
                return _link_description;
            }

            set
            {
                _link_description = value;
            }
        }

        public int ID
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }
    }

    /// <summary>
    /// A generic container for entities to send and recieve data.
    /// </summary>
    public class WebLinkItemCollection : BindingList<WebLinkItem>
    {
        public WebLinkItemCollection()
        {
        }

    }
}

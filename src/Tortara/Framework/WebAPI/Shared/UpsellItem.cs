/*
 * UpsellItem holds an item's status, type, key, partial help URL, id and name as plain properties.
 * UpsellItemCollection is a List of these items. Its two indexers find the first item by type plus
 * id, or by type plus name. GetUpsellItemCollectionOfType copies out the items of one type. Every
 * lookup is a linear scan in list order.
 */
using System;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Extensions;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Shared
{
    public class UpsellItem
    {
        /// <summary>
        /// Both enum fields start at 0, which is not a named member of UpsellItemStatus or
        /// UpsellItemTypes. A new item has no named status or type until these are set.
        /// </summary>
        private CommonEnumerators.UpsellItemStatus _status;
        private CommonEnumerators.UpsellItemTypes _type;
        private string _key;
        private string _partialHelpUrl;
        private int _itemID;
        private string _name;

        #region "Property Definitions"
        public CommonEnumerators.UpsellItemStatus Status
        {
            get { return _status; }
            set { _status = value;  }
        }
        public CommonEnumerators.UpsellItemTypes Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        public string PartialHelpUrl
        {
            get { return _partialHelpUrl; }
            set { _partialHelpUrl = value; }
        }
        public int ItemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        #endregion
        #region "Construtors"
        public UpsellItem()
        {
        }
        #endregion
    }
    /// <summary>
    /// A generic container for entities to send and recieve data.
    /// </summary>
    public class UpsellItemCollection : List<UpsellItem>
    {
        private const string CLASS_NAME = "UpsellItemCollection";

        public UpsellItemCollection()
        {

        }

        /// <summary>
        /// The second argument's type picks the overload: list[type, 5] matches ItemID, and
        /// list[type, "Reports"] matches Name. The first match in list order is returned, so later
        /// duplicates are never reached. Returns null when nothing matches.
        /// </summary>
        public UpsellItem this[CommonEnumerators.UpsellItemTypes type, int upsellObjectId]
        {
            get
            {
                foreach (UpsellItem ui in this)
                {
                    if (ui.Type == type && ui.ItemID == upsellObjectId)
                        return ui;
                }
                return null;
            }
        }
        public UpsellItem this[CommonEnumerators.UpsellItemTypes type, string menuName]
        {
            get
            {
                foreach (UpsellItem ui in this)
                {
                    // String == is an ordinal, case-sensitive comparison, so "reports" does not
                    // match "Reports". A null menuName matches an item whose Name is null.
                    if (ui.Name == menuName && ui.Type == type)
                        return ui;
                }
                return null;
            }
        }
        /// <summary>
        /// Returns the subset of the UpsellItemCollection by type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public UpsellItemCollection GetUpsellItemCollectionOfType(CommonEnumerators.UpsellItemTypes type)
        {
            try
            {
                // The new collection holds the same item references in their original order, so an
                // edit through either collection shows in both. It is empty when no item has the
                // type.
                var ret = new UpsellItemCollection();
                foreach (UpsellItem ui in this)
                {
                    if (ui.Type == type)
                        ret.Add(ui);
                }
                return ret;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

    }
}

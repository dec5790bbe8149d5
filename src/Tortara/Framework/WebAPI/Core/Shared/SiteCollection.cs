/*
 * List of Site plus a separate CurrentLocation reference, with an id string and a Clone that
 * copies each site.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Tortara.Framework.WebAPI.Core.Shared {

    using System;
    using System.Collections.Generic;

    [Serializable]
    public class SiteCollection : List<Site>, ICloneable {
        private const string CLASS_NAME = "SiteCollection";

        public Site CurrentLocation
        {
            get;
            set;
        }

        public override string ToString() {
            StringBuilder s = new StringBuilder();
            // Appends each id followed by a semicolon and trims the last one: ids 3, 8, 15 give
            // "3;8;15", and an empty list gives an empty string.
            foreach (Site listSite in this) {
                s.Append(string.Format("{0};", listSite.ID));
            }
            return s.ToString().TrimEnd(';');
        }

        /// <summary>
        /// Each site is cloned through Site.Clone. The result is a SiteCollection, and
        /// CurrentLocation is carried over.
        /// </summary>
        public object Clone() {
            try {
                SiteCollection newList = new SiteCollection();
                newList.AddRange(this.Select(item => (Site)item.Clone()));
                // CurrentLocation is cloned on its own, so if it was the same object as a list
                // element, the copy points to a separate Site, not to the cloned element.
                newList.CurrentLocation = this.CurrentLocation == null ? null : (Site)this.CurrentLocation.Clone();
                return newList;
            }
            catch (Exception) {
                throw;
            }
        }
    }
}

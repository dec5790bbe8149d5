using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Tortara.Framework.WebAPI.Core.Shared {

    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A list of sites plus the site currently in use. CurrentLocation is not required to be one of
    /// the items.
    /// </summary>
    [Serializable]
    public class SiteCollection : List<Site>, ICloneable {
        private const string CLASS_NAME = "SiteCollection";

        public Site CurrentLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Joins the site IDs with semicolons and no trailing separator. For example, IDs 3, 7 and
        /// 12 give "3;7;12", and an empty list gives "".
        /// </summary>
        public override string ToString() {
            StringBuilder s = new StringBuilder();
            foreach (Site listSite in this) {
                s.Append(string.Format("{0};", listSite.ID));
            }
            return s.ToString().TrimEnd(';');
        }

        /// <summary>
        /// Each site is cloned through Site.Clone. The result is a plain List&lt;Site&gt;, so
        /// CurrentLocation is not carried over and a cast to SiteCollection fails.
        /// </summary>
        public object Clone() {
            try {
                List<Site> newList = new List<Site>();
                newList.AddRange(this.Select(item => (Site)item.Clone()));
                return newList;
            }
            catch (Exception) {
                throw;
            }
        }
    }
}

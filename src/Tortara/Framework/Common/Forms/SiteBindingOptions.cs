/*
 * Declares a two-valued enumeration of site binding options.
 */
using System.Windows.Forms;

namespace Tortara.Framework.Common.Forms
{
    public enum SiteBindingOptions {
        /// <summary>
        /// Value 0, so an unset field of this type defaults to it.
        /// </summary>
        enuUserDefault,
        enuLoggedIn
    }
}

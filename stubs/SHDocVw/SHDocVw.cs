// Stand-in for the SHDocVw interop assembly (the IE WebBrowser COM types), written from the
// project's callers. The framework's WebBrowser control (Tortara.Framework.Controls) imports the namespace and uses the
// ActiveX wrapper from AxSHDocVw; this holds the browser interface that wrapper implements.
using System;

namespace SHDocVw
{
    /// <summary>The browser's navigation interface, as the ActiveX wrapper calls it.</summary>
    public interface IWebBrowser2
    {
        void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers);

        object Document { get; }
    }
}

using System.Drawing;
using Tortara.Framework.App.Resource;

namespace Solsalio.Client.Properties
{
    /// <summary>
    /// The client's own resources: images by their resource name (the same names the screens ask
    /// ResourceManagment for, e.g. Registration's "SolsalioRegistrationBackground") and the text
    /// templates.
    /// </summary>
    internal static class Resources
    {
        internal static Image solsalioLogin3
        {
            get { return ResourceManagment.GetImage("solsalioLogin3"); }
        }

        internal static Image SolsalioRegistrationBackground
        {
            get { return ResourceManagment.GetImage("SolsalioRegistrationBackground"); }
        }

        // PDFViewer's toolbar art, by resource name (a blank 16x16 image where none is held).
        internal static Image _1col { get { return ResourceManagment.GetImage("_1col"); } }
        internal static Image _2col { get { return ResourceManagment.GetImage("_2col"); } }
        internal static Image actualSize { get { return ResourceManagment.GetImage("actualSize"); } }
        internal static Image fittowidth { get { return ResourceManagment.GetImage("fittowidth"); } }
        internal static Image highlighter { get { return ResourceManagment.GetImage("highlighter"); } }
        internal static Image Print_Label { get { return ResourceManagment.GetImage("Print_Label"); } }

        /// <summary>
        /// Handlebars template MainForm renders a DrFirst PDMP response with (ConvertJsonToHtml):
        /// it binds to the response's JSON names (status, queryDateRange, pdmpRecordList,
        /// disclaimer).
        /// </summary>
        internal static string PDMP_HANDLEBAR_TEMPLATE
        {
            get
            {
                return "<html><body style=\"font-family:Segoe UI,Arial;font-size:10pt\">"
                    + "<h3>PDMP Report</h3>"
                    + "<p>{{status.code}} {{status.message}}</p>"
                    + "<p>From {{queryDateRange.startDate}} to {{queryDateRange.endDate}}</p>"
                    + "<ul>{{#each pdmpRecordList}}<li>{{title}}</li>{{/each}}</ul>"
                    + "<p><i>{{disclaimer}}</i></p>"
                    + "</body></html>";
            }
        }
    }
}

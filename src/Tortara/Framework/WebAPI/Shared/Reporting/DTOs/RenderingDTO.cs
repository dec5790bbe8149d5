/*
 * Bundles a report ID, an untyped parameter list and the SolsalioServer string.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.Reporting.DTOs
{
    public class RenderingDTO
    {
        public int ReportID { get; set; }
        public List<object> Parameters { get; set; }
        public string SolsalioServer { get; set; }
    }
}

/*
 * Bundles an export request: its parameters, source, file name, description, subtype id, user id
 * and a query clause string.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    public class Export
    {
        public List<Parameter> ExportParameters { get; set; }
        public Source Source { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public int DocumentSubtypeId { get; set; }
        public int UserId { get; set; }
        public string QueryClause { get; set; }

        public Export() { }
        /// <summary>
        /// Stores the given list and source as references, without copying them, and leaves every
        /// other property at its default of null or 0.
        /// </summary>
        public Export(List<Parameter> exportParameters, Source template)
        {
            ExportParameters = exportParameters;
            Source = template;
        }


    }
}

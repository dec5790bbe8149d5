/*
 * Describes an export data source by id, name, description, source string and type, plus a
 * parameter list that stays null until assigned.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    public class DataSource
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Source { get; set; }
        public List<Parameter> Parameters { get; set; }
        public DataSourceType Type { get; set; }
    }
}

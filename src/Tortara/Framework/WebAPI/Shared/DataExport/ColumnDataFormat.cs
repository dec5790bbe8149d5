/*
 * Carries an integer id and a name for a column data format, with no behavior.
 */
namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    public class ColumnDataFormat
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}

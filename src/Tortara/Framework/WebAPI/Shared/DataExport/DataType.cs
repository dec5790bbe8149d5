/*
 * Describes a data type by id, type string and display text, plus the parameter control type it
 * uses by default.
 */
namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    public class DataType
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public string DisplayText { get; set; }
        public ParameterControlType DefaultControlType { get; set; }
    }
}

/*
 * Carries the export settings for one column: display name, ordering, fallback value, format,
 * quoting, padding, length limits and trim direction. It holds no logic, so consumers decide how
 * these values are applied.
 */
namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    public class SourceColumn
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public int Order { get; set; }
        public DataType DataType { get; set; }
        public int OrderBySequence { get; set; }
        public string ValueIfNothing { get; set; } 
        public SourceColumnFormat ColumnFormat { get; set; }
        public bool QuoteField { get; set; }
        public char Padding { get; set; }
        public char PaddingChar { get; set; }
        public int MinLength { get; set; }
        public int MaxLength { get; set; }
        public char TrimDirection { get; set; }
    }
}

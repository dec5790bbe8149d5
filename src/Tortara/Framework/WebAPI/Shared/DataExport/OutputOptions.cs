/*
 * Holds the formatting settings for an export file: quoting, the header row, date and time added
 * before or after, delimiter and end-of-row selections, extension and delimiter character.
 */
namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    public class OutputOptions
    {
        public int SourceId { get; set; }    // source Id 
        public bool QuoteAllFields { get; set; }
        public bool IncludeColumnHeader { get; set; }
        public bool AppendDate { get; set; }
        public bool AppendTime { get; set; }
        public bool PrependDate { get; set; }
        public bool PrependTime { get; set; }
        public int DefaultDocumentSubtypeId { get; set; }
        public int DelimiterId { get; set; }
        public int EndOfRowId { get; set; }
        public string FileExtention { get; set; }
        public char DelimiterChar { get; set; }
    }
}

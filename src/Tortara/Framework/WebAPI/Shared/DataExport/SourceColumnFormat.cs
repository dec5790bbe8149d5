/*
 * Reference record giving a column format an Id and Description.
 */
namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    public class SourceColumnFormat
    {
        public int Id { get; set; }
        public string Description { get; set; }
    }
}

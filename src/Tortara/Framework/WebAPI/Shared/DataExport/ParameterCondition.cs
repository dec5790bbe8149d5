/*
 * Reference record pairing an Id and display Description with a ReplaceString.
 */
namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    public class ParameterCondition
    {
        public int Id { get; set; }
        public string Description { get; set; }     // display
        public string ReplaceString { get; set; }
    }
}

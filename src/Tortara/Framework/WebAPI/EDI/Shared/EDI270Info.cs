/*
 * Pairs a trace reference id with a raw EDI 270 string.
 */
namespace Tortara.Framework.WebAPI.EDI.Shared
{
    public class EDI270Info
    {
        public string TraceReferenceId { get; set; }
        public string EDI270String { get; set; }
    }
}

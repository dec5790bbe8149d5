/*
 * A single identifier: its type, value and assigner, all strings.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class IdentifierList
    {
        public string type { get; set; }
        public string value { get; set; }
        public string assigner { get; set; }
    }
}

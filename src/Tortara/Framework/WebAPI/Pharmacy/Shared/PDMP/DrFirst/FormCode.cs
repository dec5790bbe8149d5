/*
 * A coded value: its code system, display text and code, all strings.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class FormCode
    {
        public string system { get; set; }
        public string display { get; set; }
        public string code { get; set; }
    }
}

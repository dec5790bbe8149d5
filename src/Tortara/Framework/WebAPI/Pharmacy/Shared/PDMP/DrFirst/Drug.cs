/*
 * Describes a drug by product code, form code, and free-text description and strength strings.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class Drug
    {
        public ProductCode productCode { get; set; }
        public string description { get; set; }
        public string strength { get; set; }
        public FormCode formCode { get; set; }
    }
}

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    /// <summary>
    /// A measured amount: value is a double, while unit, unitCode, code and system stay strings.
    /// </summary>
    public class Quantity
    {
        public string system { get; set; }
        public string code { get; set; }
        public double value { get; set; }
        public string unit { get; set; }
        public string unitCode { get; set; }
    }
}

/*
 * One PDMP record: content type, encoding, data and title strings, plus an optional patient,
 * dispense and benefits. The data is kept as given and is not decoded here.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class PdmpRecordList
    {
        public string contentType { get; set; }
        public string encoding { get; set; }
        public string data { get; set; }
        public string title { get; set; }
        public Patient patient { get; set; }
        public MedDispense medDispense { get; set; }
        public Benefits benefits { get; set; }
    }
}

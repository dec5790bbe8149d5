/*
 * Holds 21 label-related values as plain strings with no parsing or checks. Dates, quantities and
 * refill details stay as raw text, so callers must convert them before doing arithmetic or
 * comparisons. An image path can go with the values. Every property can be set freely and has no
 * default, so any field left unset is null.
 */
using Solsalio.Integration.VersaRxLabelReader;

namespace Solsalio.Integration.VersaRxLabelReader
{
    public class RxLabelInfo
    {
        public string RXNumber { get; set; }
        public string DrugName { get; set; }
        public string DrugStrength { get; set; }
        public string DrugForm { get; set; }
        public string DrugRoute { get; set; }
        public string DrugDosage { get; set; }
        public string DrugFrequency { get; set; }
        public string GenericFor { get; set; }
        public string NDCNumber { get; set; }
        public string Prescriber { get; set; }
        public string FillDate { get; set; }
        public string OrigDate { get; set; }
        public string DiscardDate { get; set; }
        public string Quantity { get; set; }
        public string RefillText { get; set; }
        public string RefillDate { get; set; }
        public string RefillQuantity { get; set; }
        public string Instructions { get; set; }
        public string PharmacyPhone { get; set; }
        public string PharmacyName { get; set; }
        public string LabelImagePath { get; set; }

    }
}

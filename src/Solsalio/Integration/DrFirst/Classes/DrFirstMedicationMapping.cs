/*
 * Pairs an internal drug type and dose type, by ID and description, with an external description
 * and a numeric drug ID, and derives a combined internal label.
 */
namespace Solsalio.Integration.DrFirst.Classes
{
    public class DrFirstMedicationMapping
    {
        public int ID { get; set; }
        /// <summary>
        /// Joins the two descriptions with a hyphen, so "A" and "B" give "A-B"; a null part counts
        /// as empty, giving "-B".
        /// </summary>
        public string SolsalioDescription { get { return this.SolsalioDrugTypeDesc + "-" + this.SolsalioDoseTypeDesc; } }
        public string DrFirstDescription { get; set; }
        public int RcopiaDrugID { get; set; }
        public int SolsalioDrugTypeID { get; set; }
        public string SolsalioDrugTypeDesc { get; set; }
        public int SolsalioDoseTypeID { get; set; }
        public string SolsalioDoseTypeDesc { get; set; }
    }
}

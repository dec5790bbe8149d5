/*
 * Holds one blood alcohol test result: patient, decimal result value, test date and type, comment,
 * deletion flag, and who entered and last modified it. It is a plain settable carrier; nothing
 * here validates or converts values.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.DrugScreen.BloodAlcoholHistory
{
    public class BloodAlcoholTestResult
    {
        public BloodAlcoholTestResult() { }

        public int ID { get; set; }
        public int PatientID { get; set; }
        public decimal ResultValue { get; set; }
        public DateTime TestDate { get; set; }
        public string Comment { get; set; }
        public bool Deleted { get; set; }
        public int EnteredBy { get; set; }
        public string EnteredByDisplay { get; set; }
        public System.DateTime EntryDate { get; set; }
        public int TestTypeID { get; set; }
        public string TestTypeIDDesc { get; set; }
        public int ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }

    }
}

/*
 * Request data for reading dose flags: a dose, the patient id and the system date.
 */
using System;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.DTOs
{
    public class GetDoseFlagsDTO
    {
        public Dose dose { get; set; }
        public Int32 patientID { get; set; }
        public DateTime SystemDate { get; set; }
        public GetDoseFlagsDTO() { }

    }
}

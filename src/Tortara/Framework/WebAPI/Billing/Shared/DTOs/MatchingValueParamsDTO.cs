/*
 * Holds the values to match on, named like several MatchingParamsDTO switches (patient name parts,
 * dates, procedure code, modifier), along with the patient id, the 835 service lines and the
 * transaction id.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class MatchingValueParamsDTO
    {
        public int PatientId { get; set; }
        public string PatientLastName { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientMiddleName { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public string ProcedureCode { get; set; }
        public string Modifier { get; set; }
        public List<Payment835ServiceLine> Payment835ServiceLines { get; set; }
        public int TransactionId { get; set; }
    }
}

/*
 * Holds a regular administration text, a start and end date and a list of individual
 * administrations, with no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace Solsalio.Integration.SystmOne
{
    public class AdministrationInformation
    {
        public string RegularAdministration { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public List<IndividualAdministration> IndividualAdministrations { get; set; }
    }
}

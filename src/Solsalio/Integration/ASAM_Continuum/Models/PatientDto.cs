/*
 * Describes a patient with a name, an optional birth date, lookup-typed demographics, two separate
 * ids (a text provider id and an int PatientID), a Guid key and a Json string; a null DateOfBirth
 * marks an unknown date.
 */
using Solsalio.Integration.ASAM_Continuum;
using System;

namespace Solsalio.Integration.ASAM_Continuum.Models
{
    public class PatientDto 
	{
		public PersonName Name { get; set; }
		public Nullable<DateTime> DateOfBirth { get; set; }
		public LookupDto Gender { get; set; }
		public LookupDto PreferredPronoun { get; set; }
		public LookupDto SexAtBirth { get; set; }
		public LookupDto Race { get; set; }
		public LookupDto Religion { get; set; }
		public LookupDto Ethnicity { get; set; }
		public string ProviderPatientId { get; set; }
		public int PatientID { get; set; }
		public System.Guid Key { get; set; }
		public string Json { get; set; }

	}
}
